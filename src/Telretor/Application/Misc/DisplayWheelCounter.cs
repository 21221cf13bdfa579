/*
 * Each frame, shows the hours, minutes and seconds left until the stored wheel time. Once that
 * time has passed and no spin animation is running, it asks the wheel screen to reset.
 */
using Telretor;
using Telretor.Application.Entities;
using Telretor.Application.Screens;
using Telretor.Entities;
using UnityEngine;

namespace Telretor.Application.Misc
{
    public class DisplayWheelCounter : Entity
    {
        [Header("DisplayWheelCounter references")]
        public Text timerText;

        protected override void Reset()
        {
            base.Reset();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        protected override void Update()
        {
            base.Update();
            timerText.SetData(Times.Decorate(Times.HoursLeft(GetTime())), Times.Decorate(Times.MinutesLeft(GetTime())), Times.Decorate(Times.SecondsLeft(GetTime())));

            // Waiting until both "animation" tweens are gone keeps the reset from interrupting a
            // spin in progress.
            if (GetTime() - Times.Now() <= 0 && controller.screens.wheel.display.wheel.GetTween("animation") == null && GetTween("animation") == null)
            {
                controller.screens.wheel.OnReset();
            }
        }

        public virtual int GetTime()
        {
            return Storage.GetInt("wheel.time");
        }
    }
}
