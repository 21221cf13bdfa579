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
            public int lk;
            public int ll;
        }

        [System.Serializable]
        public class Progress
        {
            public int ln;
            public int lo;
        }

        /// <summary>
        /// lp: score and best; lq: passed plates and plates of the stage; ls: sessions; lt:
        /// currency; lv: stage; lw: play time in seconds; lx: currency at the session's start;
        /// ly: plate counter.
        /// </summary>
        [System.Serializable]
        public class Data
        {
            public Score lp = new Score();
            public Progress lq = new Progress();
            public int ls;
            public int lt;
            public int lv;
            public int lw;
            public int lx;
            public int ly;
        }

        [HideInInspector] public Data lb = new Data();
        /// <summary>
        /// A run is started; cleared when the run ends without a revive.
        /// </summary>
        [HideInInspector] public bool ld;
        /// <summary>
        /// The first play was tracked; Save then marks "tutorial" as done.
        /// </summary>
        [HideInInspector] public bool le;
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
            lb.lp.ll = Storage.GetInt("counter.best");
            lb.lt = Storage.GetInt("counter.currency");
            lb.lv = Storage.GetInt("counter.stage");
            lb.lw = Storage.GetInt("counter.time");
            lb.ly = Storage.GetInt("counter.plate");
            lb.ls = Storage.GetInt("counter.sessions") + 1;
            lb.lx = lb.lt;
            playTime = lb.lw;
        }

        protected override void OnStart()
        {
            ShowCurrency();
        }

        private void ShowCurrency()
        {
            ((Misc.DisplayCurrency)currencyLabel).amountText.SetData(lb.lt);
        }

        public virtual void Save()
        {
            Storage.SetInt("counter.best", lb.lp.ll);
            Storage.SetInt("counter.currency", lb.lt);
            Storage.SetInt("counter.stage", lb.lv);
            Storage.SetInt("counter.time", lb.lw);
            Storage.SetInt("counter.plate", lb.ly);
            Storage.SetInt("counter.sessions", lb.ls);
            if (le)
            {
                Storage.SetBool("tutorial", true);
            }
            Storage.Save();
        }

        public virtual void OnCurrency(int b)
        {
            lb.lt += b;
            ShowCurrency();
            qk.ig.mission.OnCurrency(b);
        }

        /// <summary>
        /// Adds to the run's score; passing the best raises it and tells the environment once a
        /// run.
        /// </summary>
        public virtual void OnScore(int b)
        {
            lb.lp.lk += b;
            if (lb.lp.lk > lb.lp.ll)
            {
                if (!bestShown)
                {
                    bestShown = true;
                    qk.il.OnBest();
                }
                lb.lp.ll = lb.lp.lk;
            }
            qk.ig.mission.OnScore(b);
            qk.io.game.UpdateData();
        }

        /// <summary>
        /// Counts passed plates (of the lq.lo plates of the stage).
        /// </summary>
        public virtual void OnProcess(int b)
        {
            lb.lq.ln += b;
        }

        /// <summary>
        /// A finished stage counts its passed plates again from 0.
        /// </summary>
        public new virtual void Reset()
        {
            lb.lq.ln = 0;
        }

        public virtual void OnLevel()
        {
            lb.lv++;
            lb.lq.ln = 0;
            Save();
        }

        public virtual void OnPlateIndex(int b)
        {
            lb.ly += b;
        }

        public virtual void OnGame()
        {
            lb.lp.lk = 0;
            lb.lq.ln = 0;
            lb.lq.lo = 0;
            bestShown = false;
            ld = true;
            gameCounted = false;
        }

        /// <summary>
        /// A completed mission moves on only when FINISH follows its reward popup (shown after a
        /// lost run); any other entry into FINISH leaves it for that popup.
        /// </summary>
        public virtual void OnFinish()
        {
            if (qk.it == Controller.e.LOSE || qk.ig.mission.GetCurrentMission().state != Misc.Mission.State.COMPLETE)
            {
                qk.ig.mission.OnFinish();
            }
            Save();
        }

        public virtual void UpdateGame()
        {
            playTime += Time.deltaTime;
            lb.lw = (int)playTime;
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
                qk.ig.mission.OnGame();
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
