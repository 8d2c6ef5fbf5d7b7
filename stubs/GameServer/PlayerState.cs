// The game server stand-in's state for one device (each area adds its fields in its own file).
public partial class PlayerState
{
}
