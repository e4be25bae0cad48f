/// <summary>
/// Cloud script functions of the game server.
/// </summary>
public enum CloudScriptFunctionName
{
    UpdateUserInventoryItemCustomData
}
