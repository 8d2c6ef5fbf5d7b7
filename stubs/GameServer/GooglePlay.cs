// The game server stand-in's answers for the GooglePlay requests.
using System;
using System.Collections.Generic;

public partial class GameServer
{
    private void RegisterGooglePlay()
    {
    }
}
