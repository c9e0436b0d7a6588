using System;

namespace Valraria.Data
{
    public class Right : MxAbObject
    {
        public Right()

        {
        }
    }
}
