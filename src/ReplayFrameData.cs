/*
 * One replay frame: the player's vehicle snapshot plus each rival's, in list order.
 */
using System.Collections.Generic;

[System.Serializable]
public class ReplayFrameData {

    public ReplayVehicleData playerData;
    public List<ReplayVehicleData> rivalsData = new List<ReplayVehicleData>();
}
