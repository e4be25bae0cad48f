using System;
using System.Collections.Generic;
using System.Linq;
using Cinemachine;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// What the stage scenes hold: the map with its spots and boxes, the two track stages with a
/// track per TrackID, and the garage. Scene build index is StageID + 1.
/// </summary>
public static class StageScenes
{
    public static void Register()
    {
        SceneManager.RegisterScene(0, BootScene.Build);
        SceneManager.RegisterScene((int)StageID.Map + 1, Map);
        SceneManager.RegisterScene((int)StageID.RacingTrack + 1, () => Track(StageID.RacingTrack, TrackID.Racing01, TrackID.Racing02));
        SceneManager.RegisterScene((int)StageID.OffRoadTrack + 1, () => Track(StageID.OffRoadTrack, TrackID.OffRoad01, TrackID.OffRoad02));
        SceneManager.RegisterScene((int)StageID.Garage + 1, Garage);
    }

    static void Map()
    {
        var wiring = new Wiring();
        wiring.listSizes["CollectablesController.boxPrefabs"] = 3;
        wiring.listSizes["CollectablesController.standardBoxesSpawnPoints"] = 2;
        wiring.listSizes["CollectablesController.goldBoxesSpawnPoints"] = 1;
        wiring.listSizes["CollectablesController.premiumBoxesSpawnPoints"] = 1;
        wiring.extras["CollectablesController.boxPrefabs"] = new[] { typeof(Collider), typeof(AudioSourceController) };
        wiring.extras["CollectableController.onTriggerEnterPSPrefab"] = new[] { typeof(ParticleSystem) };
        var stage = Stage<StageMapController>(wiring, StageID.Map, ClearShot());
        stage.spawnPoints[0].position = new Vector3(0, 0, -40);
        foreach (MapSpotID id in Enum.GetValues(typeof(MapSpotID)))
        {
            if (id == MapSpotID.None)
            {
                continue;
            }
            var spot = id.ToString().StartsWith("Recharge") ? wiring.Make<RechargeMapSpotController>(id.ToString(), stage.transform) : wiring.Make<MapSpotController>(id.ToString(), stage.transform);
            spot.mapSpotID = id;
            spot.gameObject.AddComponent<Collider>();
            spot.transform.position = new Vector3(20 * (int)id, 0, 20);
            spot.exitPoint.localPosition = new Vector3(0, 0, -5);
            stage.spotControllers.Add(spot);
        }
        var boxes = stage.collectablesController;
        var points = boxes.standardBoxesSpawnPoints.Concat(boxes.goldBoxesSpawnPoints).Concat(boxes.premiumBoxesSpawnPoints).ToList();
        for (int i = 0; i < points.Count; i++)
        {
            points[i].position = new Vector3(10 * i, 0, -20);
        }
        var prefabs = (List<CollectableBoxController>)BootScene.Get(boxes, "boxPrefabs");
        for (int i = 0; i < prefabs.Count; i++)
        {
            prefabs[i].boxData = new CollectableBoxData((CollectableBoxType)i, 0);
        }
    }

    static void Track(StageID stageID, params TrackID[] trackIDs)
    {
        var wiring = new Wiring();
        wiring.listSizes["TrackController.spawnPoints"] = 1 + Config.Instance.rulesData.rivalAmount;
        wiring.listSizes["TrackWaypointsController.waypoints"] = 8;
        var stage = Stage<StageTrackController>(wiring, stageID, ClearShot());
        var tracks = trackIDs.Select((id, index) =>
        {
            var track = wiring.Make<TrackController>(id.ToString(), stage.transform);
            track.trackID = id;
            Lay(track, 50 + 20 * index);
            return track;
        }).ToList();
        BootScene.Set(stage, "trackControllers", tracks);
    }

    /// <summary>
    /// A round track of the given radius (each track of a stage has its own) driven anticlockwise
    /// seen from above: the spawn points behind the finish line, the waypoints around the circle
    /// facing the way to drive, the finish line at the first waypoint, two checkpoints on the way
    /// and the start, which ends a checkpoints run, at the last waypoint, so that a car leaving
    /// the grid doesn't cross it.
    /// </summary>
    static void Lay(TrackController track, float radius)
    {
        var waypoints = track.waypointsController.waypoints;
        for (int i = 0; i < waypoints.Count; i++)
        {
            float angle = 2 * (float)Math.PI * i / waypoints.Count;
            waypoints[i].position = new Vector3(radius * (float)Math.Cos(angle), 0, radius * (float)Math.Sin(angle));
            waypoints[i].rotation = Quaternion.LookRotation(new Vector3(-(float)Math.Sin(angle), 0, (float)Math.Cos(angle)));
        }
        for (int i = 0; i < track.spawnPoints.Count; i++)
        {
            track.spawnPoints[i].position = new Vector3(radius + 3 * (i % 2), 0, -5 - 5 * i);
            track.spawnPoints[i].rotation = waypoints[0].rotation;
        }
        var points = new List<TrackPointController>();
        foreach (var (type, waypointIndex) in new[] { (TrackPointType.Start, waypoints.Count - 1), (TrackPointType.FinishLine, 0), (TrackPointType.Checkpoint, 2), (TrackPointType.Checkpoint, 5) })
        {
            var point = Point(type.ToString(), track.transform);
            point.trackPointType = type;
            point.transform.position = waypoints[waypointIndex].position;
            points.Add(point);
        }
        BootScene.Set(track, "trackPointControllers", points);

        static TrackPointController Point(string name, Transform parent)
        {
            var point = Wiring.Child(name, parent);
            point.AddComponent<Collider>();
            return point.AddComponent<TrackPointController>();
        }
    }

    static void Garage()
    {
        var wiring = new Wiring();
        var cam = Wiring.Child("DollyCamera", null).AddComponent<CinemachineVirtualCamera>();
        cam.GetCinemachineComponent<CinemachineTrackedDolly>();
        Stage<StageController>(wiring, StageID.Garage, cam);
    }

    static T Stage<T>(Wiring wiring, StageID stageID, CinemachineVirtualCameraBase cam) where T : StageController
    {
        wiring.listSizes["StageController.spawnPoints"] = 1;
        var stage = Wiring.Child(stageID + "Stage", null).AddComponent<T>();
        stage.stageID = stageID;
        stage.cam = cam;
        wiring.Fill(stage, new List<Component> { stage });
        return stage;
    }

    static CinemachineClearShot ClearShot()
    {
        var clearShot = Wiring.Child("ClearShotCamera", null).AddComponent<CinemachineClearShot>();
        Wiring.Child("Camera", clearShot.transform).AddComponent<CinemachineVirtualCamera>();
        return clearShot;
    }
}
