/*
 * Generates the plate track one plate per beat. Create asks CreatePlatePosition for a timed slot,
 * then CreatePlate picks a prefab pool from the plate's index within the current level's begin,
 * easy, mid and hard bands, turns it by an accumulated random angle and places it, and the
 * generator then steps down in y. ResetToFirst sets the timing state (time, beatDuration,
 * plateCount) from the current song, while Reset and OnStage recompute levelIndex and plateCount
 * from settings through UpdateLevelSetting. CreatePlate divides band sizes by countDivider, which
 * only UpdateLevelSetting sets, so Reset or OnStage has to run before plates past index 0 are
 * made.
 */
using Telretor.Application.Entities;
using Telretor.Platform;
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Timers;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Telretor.Application.Generators
{
    public class Plate : Components
    {
        /// <summary>
        /// Parallel lists of band sizes with one entry per level. levelIndex picks the same
        /// position in all four lists but is clamped only by beginCount's length, so the other
        /// lists need at least as many entries.
        /// </summary>
        [Serializable()]
        public struct LevelSetting
        {
            public List<int> beginCount;
            public List<int> easyCount;
            public List<int> midCount;
            public List<int> hardCount;
        }

        [Serializable()]
        public struct Settings
        {
            public LevelSetting levelSetting;
        }

        [Header("Component settings")]
        public Settings settings;


        [Header("Games settings")]
        public float distance;
        /// <summary>
        /// Vertical gap between plates that ResetToFirst copies into distance.
        /// </summary>
        public float startDistance = 6f;
        public float maxDistance = 10f;
        /// <summary>
        /// Height above a plate at which the ball touches it (Character snaps the ball there).
        /// </summary>
        public float contactPosition = 2f;

        [HideInInspector]
        public float time;

        [HideInInspector]
        public float beatDuration;

        /// <summary>
        /// Half a bounce: the ball goes up and back down in one beat.
        /// </summary>
        public float jumpDistance { get { return beatDuration / 2f; } }

        [HideInInspector]
        private float totalTime;

        public int plateCount;
        public int levelIndex;

        [HideInInspector]
        public GameMode gameMode;

        /// <summary>
        /// Index of the next plate within the current run. Create wraps it to 0 after an END_GAME
        /// plate, so the next index 0 uses the finish pool.
        /// </summary>
        public int plateIndex;
        protected bool stopped;

        public PlatePosition currentPosition;
        private PlatePosition lastPosition;
        private bool isFirstPlate = true;
        /// <summary>
        /// Y angle of the last plate. Each new plate adds a signed random step to it, so the track
        /// winds.
        /// </summary>
        private float rotation;
        /// <summary>
        /// Divisor applied to every band size; UpdateLevelSetting sets it to 1.
        /// </summary>
        private int countDivider;

        /// <summary>
        /// Counts UpdatePlateCounter calls toward the next plate-index bump and is saved through
        /// Storage.
        /// </summary>
        public int changePlateCounter;
        public int stageCount;

        protected void Start()
        {

        }

        public void SetCurrentPosition(PlatePosition platePosition)
        {
            currentPosition = platePosition;
        }

        /// <summary>
        /// Chooses the pool by band. With begin 3, easy 4, mid 5 and hard 6, index 0 is the start
        /// plate, 1–2 begin, 3–6 easy, 7–11 mid, 12–17 hard and 18 or more finish.
        /// </summary>
        private Entities.Plate CreatePlate()
        {
            UnityEngine.Debug.Log($"Skin index: {controller.environment.GetSkinIndex()}");

            int index = plateIndex;
            Entities.Plate component = null;
            if (index == 0)
            {
                if (isFirstPlate)
                {

                    // Only the very first plate of a reset uses the fixed start pool and sets an
                    // absolute angle; later plates add to it.
                    rotation = Math.Probably(50) ? 10 : -120;
                    component = (Entities.Plate)controller.environment.GetCurrentSkin().plateBegin.GetPool(0).Create();
                    isFirstPlate = false;
                }
                else
                {
                    component = (Entities.Plate)controller.environment.GetCurrentSkin().plateFinish.GetRandomPool(0).Create();
                    // Mathf.Sign of an int in -5..4 is 1 for 0..4 and -1 for -5..-1, so each
                    // direction has five of the ten values. The int Range excludes its maximum, so
                    // the step is 20 to 59 degrees.
                    rotation += Mathf.Sign(UnityEngine.Random.Range(-5, 5)) * UnityEngine.Random.Range(20, 60);
                }
            }
            else if (index < settings.levelSetting.beginCount[levelIndex] / countDivider)
            {
                component = (Entities.Plate)controller.environment.GetCurrentSkin().plateBegin.GetRandomPool(1).Create();
                rotation += Mathf.Sign(UnityEngine.Random.Range(-5, 5)) * UnityEngine.Random.Range(20, 60);
            }
            else if (index < settings.levelSetting.beginCount[levelIndex] / countDivider + settings.levelSetting.easyCount[levelIndex] / countDivider)
            {
                component = (Entities.Plate)controller.environment.GetCurrentSkin().plateEasy.GetRandomPool(0).Create();
                rotation += Mathf.Sign(UnityEngine.Random.Range(-5, 5)) * UnityEngine.Random.Range(60, 80);
            }
            else if (index < settings.levelSetting.beginCount[levelIndex] / countDivider + settings.levelSetting.easyCount[levelIndex] / countDivider + settings.levelSetting.midCount[levelIndex] / countDivider)
            {
                rotation += Mathf.Sign(UnityEngine.Random.Range(-5, 5)) * UnityEngine.Random.Range(80, 120);
                // Indices 9 and 10 get fixed pools and are animated, but only when they fall
                // inside the mid band of the current level.
                switch (index)
                {
                    case 9:
                        component = (Entities.Plate)controller.environment.GetCurrentSkin().plateMid.GetPool(0).Create();
                        if (component != null)
                        {
                            component.StartAnimation();
                        }
                        break;
                    case 10:
                        component = (Entities.Plate)controller.environment.GetCurrentSkin().plateMid.GetRandomPool(1).Create();
                        if (component != null)
                        {
                            component.StartAnimation();
                        }
                        break;
                    default:
                        component = (Entities.Plate)controller.environment.GetCurrentSkin().plateMid.GetRandomPool(0).Create();
                        break;
                }
            }
            else if (index < settings.levelSetting.beginCount[levelIndex] / countDivider + settings.levelSetting.easyCount[levelIndex] / countDivider + settings.levelSetting.midCount[levelIndex] / countDivider + settings.levelSetting.hardCount[levelIndex] / countDivider)
            {
                rotation += Mathf.Sign(UnityEngine.Random.Range(-5, 5)) * UnityEngine.Random.Range(90, 180);
                component = (Entities.Plate)controller.environment.GetCurrentSkin().plateHard.GetRandomPool(0).Create();
            }
            else
            {
                component = (Entities.Plate)controller.environment.GetCurrentSkin().plateFinish.GetRandomPool(0).Create();
                rotation += Mathf.Sign(UnityEngine.Random.Range(-5, 5)) * UnityEngine.Random.Range(90, 180);
            }

            // Any pool that returns null is replaced by a random easy plate, so the steps below
            // always have a component.
            if (component == null)
            {
                component = (Entities.Plate)controller.environment.GetCurrentSkin().plateEasy.GetRandomPool(0).Create();
            }

            Node_Rotation.SetRotationY(component, rotation);
            component.SetIndex(plateIndex);
            component.EnableColliders();
            component.qo = false;

            // From stage 3 on, any plate may also be animated when Math.Probably(50) passes.
            if (controller.counter.data.stage > 2 && Math.Probably(50))
            {
                component.StartAnimation();
            }

            return component;
        }

        public LevelData GetCurrentLevel()
        {
            return controller.controllers.songs.GetCurrentLevel();
        }

        /// <summary>
        /// Every third call reports one plate-index step to the counter and restarts the count,
        /// then saves the skin index and the counter.
        /// </summary>
        public void UpdatePlateCounter()
        {
            changePlateCounter++;
            if (changePlateCounter == 3)
            {
                controller.counter.OnPlateIndex(1);
                changePlateCounter = 0;
            }

            Storage.SetInt("skinIndex", controller.environment.GetSkinIndex());
            Storage.SetInt("changePlateCounter", changePlateCounter);
            Storage.Save();
        }

        public void SwitchEndlessMode()
        {
            gameMode = GameMode.ENDLESS;
        }

        /// <summary>
        /// With bpm 120 and startDistance 6, speed is 12 units per second (one gap per beat),
        /// beatDuration is 0.5, and a 60-second song gives plateCount 120.
        /// </summary>
        public virtual void ResetToFirst()
        {
            distance = startDistance;
            LevelData level = GetCurrentLevel();
            currentPosition.position = Vector3.zero;
            currentPosition.distance = distance;
            currentPosition.speed = level.bpm * (distance / 60f);
            // Plate timing continues from the current position's time instead of restarting at
            // zero.
            time = currentPosition.time;
            beatDuration = 60f / level.bpm;
            currentPosition.index = 1;
            // A later UpdateLevelSetting replaces this count with the band total.
            plateCount = (int)(level.duration / beatDuration);
            gameMode = GameMode.NONE;
            lastPosition = null;
            controller.environment.UpdateIndexes();
            changePlateCounter = Storage.GetInt("changePlateCounter");
        }

        /// <summary>
        /// The stage is advanced before UpdateLevelSetting, so levelIndex already reflects the new
        /// stage.
        /// </summary>
        public void OnStage()
        {
            if (Telretor.Settings.IsSegmentA())
            {
                stageCount++;
            }
            else
            {
                controller.counter.OnLevel();
            }

            UpdateLevelSetting();
            UpdatePlateCounter();
        }

        public override void Create()
        {
            // Nothing is generated while State() is false.
            if (State())
            {
                PlatePosition platePosition = CreatePlatePosition();
                platePosition.position = position;
                platePosition.index = plateIndex;

                Entities.Plate plate = CreatePlate();
                plate.platePosition = platePosition;
                Node_Position.SetPosition(plate, platePosition.position);

                // The index is raised only after CreatePlate, which needs the index of the plate
                // being built.
                plateIndex++;

                if (platePosition.type == PlateType.END_GAME)
                {
                    plateIndex = 0;
                    // The end plate is followed by a gap of twenty normal distances before the
                    // next run starts at index 0.
                    position.y -= 20 * distance;
                }
                else
                {
                    position.y -= distance;
                }
            }
        }

        /// <summary>
        /// Restores the start layout: first plate at y -2, angle -80, stage 0, and level bands
        /// recomputed so countDivider is set.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            plateIndex = 0;
            position.x = 0f;
            position.y = -2f;
            position.z = 0f;
            rotation = -80f;
            stageCount = 0;
            UpdateLevelSetting();
            isFirstPlate = true;
        }

        /// <summary>
        /// Stamps the slot with the current time and advances it. At 0.5 s per beat, successive
        /// plates get times t, t+0.5, t+1.0.
        /// </summary>
        public PlatePosition CreatePlatePosition()
        {
            PlatePosition platePosition = new PlatePosition();
            platePosition.time = time;
            platePosition.duration = beatDuration;
            totalTime += beatDuration;
            time += beatDuration;

            // plateIndex has not been increased yet, so with plateCount 18 the plate at index 18
            // is the END_GAME one.
            if (plateIndex >= plateCount)
            {
                platePosition.type = PlateType.END_GAME;
            }
            else
            {
                platePosition.type = PlateType.TRACK;
            }

            platePosition.distance = distance;
            // Speed covers one gap per beat, for example 6 * 120 / 60 = 12.
            platePosition.speed = platePosition.distance * GetCurrentLevel().bpm / 60;
            lastPosition = platePosition;
            return platePosition;
        }

        private void UpdateLevelSetting()
        {
            if (Telretor.Settings.IsSegmentA())
            {
                // The stage is clamped to the last configured level, so stages past the list keep
                // reusing the hardest entry.
                levelIndex = Mathf.Min(controller.generator.parts.plate.stageCount, settings.levelSetting.beginCount.Count - 1);
            }
            else
            {
                levelIndex = Mathf.Min(controller.counter.data.stage, settings.levelSetting.beginCount.Count - 1);
            }

            countDivider = 1;
            // The plate count is the sum of the four bands, for example 3 + 4 + 5 + 6 = 18.
            plateCount = settings.levelSetting.beginCount[levelIndex] / countDivider + settings.levelSetting.easyCount[levelIndex] / countDivider + settings.levelSetting.midCount[levelIndex] / countDivider + settings.levelSetting.hardCount[levelIndex] / countDivider;
        }
    }
}
