// The game server stand-in's answers for the City requests.
using System;
using System.Collections.Generic;

public partial class GameServer
{
    private void RegisterCity()
    {
    }
}
