/*
 * Named resource whose Type enum field has no initializer, so it starts at 0.
 */
using System;

public class Resource : MxAbObject
{
    public MxString Name = new MxString();
    public ResourceType Type;
}
