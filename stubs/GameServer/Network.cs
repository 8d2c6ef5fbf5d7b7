// The game server stand-in's answers for the Network requests.
using System;
using System.Collections.Generic;

public partial class GameServer
{
    private void RegisterNetwork()
    {
    }
}
