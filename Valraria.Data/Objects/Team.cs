using System;

namespace Valraria.Data
{
    public class Team : MxAbObject
    {
        public MxString Name = new MxString();
        public int TeamId;
        public int Type;
    }
}
