using System;

namespace Classes
{
    public class InteractionWithServers
    {
    }
}
