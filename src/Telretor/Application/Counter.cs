using Telretor.Application.Entities;
using UnityEngine;

namespace Telretor.Application
{
    /// <summary>
    /// The player's saved data (currency, best, stage, plate counter, sessions, play time) and
    /// the counters of the current run (score, passed plates).
    /// </summary>
    public class Counter : Entity
    {
        [System.Serializable]
        public class Score
        {
            public int current;
            public int best;
        }

        [System.Serializable]
        public class Progress
        {
            public int passed;
            public int total;
        }

        /// <summary>
        /// score: the run's score and the best; progress: passed plates and plates of the stage;
        /// playTime: play time in seconds; beginCurrency: currency at the session's start; plates:
        /// plate counter.
        /// </summary>
        [System.Serializable]
        public class Data
        {
            public Score score = new Score();
            public Progress progress = new Progress();
            public int sessions;
            public int currency;
            public int stage;
            public int playTime;
            public int beginCurrency;
            public int plates;
        }

        [HideInInspector] public Data data = new Data();
        /// <summary>
        /// A run is started; cleared when the run ends without a revive.
        /// </summary>
        [HideInInspector] public bool started;
        /// <summary>
        /// The first play was tracked; Save then marks "tutorial" as done.
        /// </summary>
        [HideInInspector] public bool tutorialTracked;
        /// <summary>
        /// Raised when the ball reaches a stage's last plate (Character).
        /// </summary>
        [HideInInspector] public bool enableNext;
        /// <summary>
        /// The currency label on screen (a scene reference), showing the balance; the store shakes
        /// it when an item costs more.
        /// </summary>
        public Node currencyLabel;

        private float playTime;
        private bool bestShown;
        /// <summary>
        /// The run was counted as a game for the mission, at its first loss (a revive goes on with it).
        /// </summary>
        private bool gameCounted;

        protected override void Awake()
        {
            base.Awake();
            data.score.best = Storage.GetInt("counter.best");
            data.currency = Storage.GetInt("counter.currency");
            data.stage = Storage.GetInt("counter.stage");
            data.playTime = Storage.GetInt("counter.time");
            data.plates = Storage.GetInt("counter.plate");
            data.sessions = Storage.GetInt("counter.sessions") + 1;
            data.beginCurrency = data.currency;
            playTime = data.playTime;
        }

        protected override void OnStart()
        {
            ShowCurrency();
        }

        private void ShowCurrency()
        {
            ((Misc.DisplayCurrency)currencyLabel).amountText.SetData(data.currency);
        }

        public virtual void Save()
        {
            Storage.SetInt("counter.best", data.score.best);
            Storage.SetInt("counter.currency", data.currency);
            Storage.SetInt("counter.stage", data.stage);
            Storage.SetInt("counter.time", data.playTime);
            Storage.SetInt("counter.plate", data.plates);
            Storage.SetInt("counter.sessions", data.sessions);
            if (tutorialTracked)
            {
                Storage.SetBool("tutorial", true);
            }
            Storage.Save();
        }

        public virtual void OnCurrency(int amount)
        {
            data.currency += amount;
            ShowCurrency();
            controller.controllers.mission.OnCurrency(amount);
        }

        /// <summary>
        /// Adds to the run's score; passing the best raises it and tells the environment once a
        /// run.
        /// </summary>
        public virtual void OnScore(int amount)
        {
            data.score.current += amount;
            if (data.score.current > data.score.best)
            {
                if (!bestShown)
                {
                    bestShown = true;
                    controller.environment.OnBest();
                }
                data.score.best = data.score.current;
            }
            controller.controllers.mission.OnScore(amount);
            controller.screens.game.UpdateData();
        }

        /// <summary>
        /// Counts passed plates (of the progress.total plates of the stage).
        /// </summary>
        public virtual void OnProcess(int amount)
        {
            data.progress.passed += amount;
        }

        /// <summary>
        /// A finished stage counts its passed plates again from 0.
        /// </summary>
        public new virtual void Reset()
        {
            data.progress.passed = 0;
        }

        public virtual void OnLevel()
        {
            data.stage++;
            data.progress.passed = 0;
            Save();
        }

        public virtual void OnPlateIndex(int amount)
        {
            data.plates += amount;
        }

        public virtual void OnGame()
        {
            data.score.current = 0;
            data.progress.passed = 0;
            data.progress.total = 0;
            bestShown = false;
            started = true;
            gameCounted = false;
        }

        /// <summary>
        /// A completed mission moves on only when FINISH follows its reward popup (shown after a
        /// lost run); any other entry into FINISH leaves it for that popup.
        /// </summary>
        public virtual void OnFinish()
        {
            if (controller.previousState == Controller.State.LOSE || controller.controllers.mission.GetCurrentMission().state != Misc.Mission.State.COMPLETE)
            {
                controller.controllers.mission.OnFinish();
            }
            Save();
        }

        public virtual void UpdateGame()
        {
            playTime += Time.deltaTime;
            data.playTime = (int)playTime;
        }

        public virtual void OnCapture() { }
        public virtual void OnStore() { }
        public virtual void OnWheel() { }

        /// <summary>
        /// A run that is played until it is lost counts as a game, before the lose decides on the
        /// mission's reward.
        /// </summary>
        public virtual void OnLose()
        {
            if (!gameCounted)
            {
                gameCounted = true;
                controller.controllers.mission.OnGame();
            }
        }

        public virtual void OnPromotion() { }
        public virtual void OnMore() { }
        public virtual void OnRent() { }
        public virtual void OnRevive() { }
        public virtual void UpdateMenu() { }
        public virtual void UpdateRevive() { }
        public virtual void UpdateRent() { }
        public virtual void UpdateMore() { }
        public virtual void UpdateStore() { }
        public virtual void UpdatePromotion() { }
        public virtual void UpdatePrepare() { }
        public virtual void UpdateCapture() { }
        public virtual void UpdateWheel() { }
        public virtual void UpdateFinish() { }
    }
}
