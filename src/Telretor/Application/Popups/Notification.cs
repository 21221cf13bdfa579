/*
 * Slides a notification in, holds it, then bounces it back out and destroys it. CustomShow creates
 * the popup, places it at (0, 100), runs a 0.6 elastic move of -100 on y, waits 1, then calls
 * OnShow and Hide. CustomHide runs a 0.4 elastic move of +100, then calls OnHide and Destroy. Both
 * return true.
 */
using DG.Tweening;
using UnityEngine;

namespace Telretor.Application.Popups
{
    public class Notification : Telretor.Popups.Popup
    {
        [Header("Notification references")]
        public Controller controller;

        public override bool CustomHide()
        {
            // Halts tweens still running on this popup, such as an unfinished show sequence,
            // before the hide sequence starts.
            StopTweens(false);

            Spawn(
                Sequence(
                    this.Move(0.4, 0, 100, 0).SetEase(Ease.InElastic, 0f, 0.6f),
                    this.Finish(delegate {
                        OnHide();
                        
                        Destroy();
                    })
                )
            );

            return true;
        }

        public override bool CustomShow()
        {
            Create();

            this.SetPosition(0, 100);

            Spawn(
                Sequence(
                    this.Move(0.6, 0, -100, 0).SetEase(Ease.OutElastic, 0f, 0.6f),
                    this.Delay(1),
                    this.Finish(delegate
                    {
                        OnShow();

                        Hide();
                    })
                )
            );

            return true;
        }
    }
}
