/*
 * Holds a room's stage name and player count; StageID parses the name into the StageID enum by
 * member name.
 */
using System;

public class PhotonRoom {

    public const string STAGE_ID_KEY = "stageID";

    public string stageID;
    public int playerCount;

    public StageID StageID { get { return (StageID)Enum.Parse(typeof(StageID), stageID); } }
}
