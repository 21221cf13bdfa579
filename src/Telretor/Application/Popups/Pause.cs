/*
 * Runs the pause popup: showing it fades in a background and springs two buttons and a title into
 * view, and hiding plays the reverse animation before the popup destroys itself. Resume hides the
 * popup and then resumes the controller. Restart covers the screen with a curtain, hides the
 * popup, fades the curtain away and sends the controller into the GAME state. The popup's own
 * delayed sequence in CustomHide is what finally triggers OnHide and Destroy.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Telretor.Entities;

namespace Telretor.Application.Popups
{
    public class Pause : Popup
    {
        /// <summary>
        /// Scene objects assigned in the inspector; the Serializable structs below group them
        /// there.
        /// </summary>
        [Header("Pause references")]
        public Buttons buttons;

        public Texts texts;

        public Node background;

        /// <summary>
        /// Each element is created fully transparent at a fixed start position, then has a move and
        /// a fade run in parallel through Spawn.
        /// </summary>
        public override bool CustomShow()
        {
            this.background.Sequence
                (
                    Tweener_Color.Fade(this.background, 0.5, 0.8)
                );

            this.Create(true);
            this.OnShow();

            // Resume starts at (0, -120). If MoveBy is a relative offset, it ends at (0, 80) after
            // 0.6 s.
            this.buttons.resume.Create(true);
            this.buttons.resume.SetFade(0);
            this.buttons.resume.SetPosition(0, -120);
            this.buttons.resume.SetInteractions(true);
            this.buttons.resume.Spawn
                (
                    this.buttons.resume.Sequence
                    (
                        this.buttons.resume.Delay(0),
                        this.buttons.resume.MoveBy(0.6, 0d, 200d).SetEase(Ease.OutElastic, 0f, 0.6f)
                    ),
                    this.buttons.resume.Sequence
                    (
                        this.buttons.resume.Delay(0),
                        this.buttons.resume.Fade(0.6, 1).SetEase(Ease.OutElastic, 0f, 0.6f)
                    )
                );

            // Restart starts 0.1 s after resume, from (0, -300), so the two buttons arrive one
            // after the other.
            this.buttons.restart.Create(true);
            this.buttons.restart.SetFade(0);
            this.buttons.restart.SetPosition(0, -300);
            this.buttons.restart.SetInteractions(true);
            this.buttons.restart.Spawn
                (
                    this.buttons.restart.Sequence
                    (
                        this.buttons.restart.Delay(0.1),
                        this.buttons.restart.MoveBy(0.6, 0d, 200d).SetEase(Ease.OutElastic, 0f, 0.6f)
                    ),
                    this.buttons.restart.Sequence
                    (
                        this.buttons.restart.Delay(0.1),
                        this.buttons.restart.Fade(0.6, 1).SetEase(Ease.OutElastic, 0f, 0.6f)
                    )
                );

            // The title's move is negative, so it travels the opposite way from the buttons. The
            // title never gets SetInteractions.
            this.texts.title.Create(true);
            this.texts.title.SetFade(0);
            this.texts.title.SetPosition(0, -300);
            this.texts.title.Spawn
            (
                this.texts.title.Sequence
                    (
                        this.texts.title.Delay(0.1),
                        this.texts.title.MoveBy(0.6, 0d, -200d).SetEase(Ease.OutElastic, 0f, 0.6f)
                    ),
                this.texts.title.Sequence
                    (
                        this.texts.title.Delay(0.1),
                        this.texts.title.Fade(0.6, 1).SetEase(Ease.OutElastic, 0f, 0.6f)
                    )
                );

            return true;
        }

        /// <summary>
        /// Each element first loses input and has its running tweens stopped. This keeps a second
        /// click from firing and keeps a half-played show tween from fighting the exit tween.
        /// </summary>
        public override bool CustomHide()
        {
            this.buttons.resume.SetInteractions(false);
            this.buttons.resume.StopTweens(false);
            // Resume waits 0.2 s while the others wait 0.1 s. With 0.2 s tweens, the last exit
            // animation ends at 0.4 s.
            this.buttons.resume.Spawn
                (
                    this.buttons.resume.Sequence
                    (
                        this.buttons.resume.Delay(0.2),
                        this.buttons.resume.MoveBy(0.2, 0d, -100).SetEase(Ease.InElastic, 0f, 0.6f)
                    ),
                    this.buttons.resume.Sequence
                    (
                        this.buttons.resume.Delay(0.2),
                        this.buttons.resume.Fade(0.2, 0).SetEase(Ease.InElastic, 0f, 0.6f)
                    )
                );

            this.buttons.restart.SetInteractions(false);
            this.buttons.restart.StopTweens(false);
            this.buttons.restart.Spawn
                (
                    this.buttons.restart.Sequence
                    (
                        this.buttons.restart.Delay(0.1),
                        this.buttons.restart.MoveBy(0.2, 0d, -100d).SetEase(Ease.InElastic, 0f, 0.6f)
                    ),
                    this.buttons.restart.Sequence
                    (
                        this.buttons.restart.Delay(0.1),
                        this.buttons.restart.Fade(0.2, 0).SetEase(Ease.InElastic, 0f, 0.6f)
                    )
                );

            this.texts.title.StopTweens(false);
            this.texts.title.Spawn
                (
                    this.texts.title.Sequence
                    (
                        this.texts.title.Delay(0.1),
                        this.texts.title.MoveBy(0.2, 0, 100).SetEase(Ease.InElastic, 0f, 0.6f)
                    ),
                    this.texts.title.Sequence
                    (
                        this.texts.title.Delay(0.1),
                        this.texts.title.Fade(0.2, 0).SetEase(Ease.InElastic, 0f, 0.6f)
                    )
                );

            // The 0.5 s delay outlasts the 0.4 s of element animations, so OnHide and Destroy run
            // only after everything has faded.
            this.Sequence
                (
                    this.Delay(0.5),
                    this.Finish(() =>
                    {
                        this.OnHide();
                        this.Destroy(true);
                    })
                );

            // The background fades over 0.45 s, so it also finishes before the 0.5 s teardown.
            this.background.Sequence
                (
                    this.background.Fade(0.45, 0)
                );

            return true;
        }

        /// <summary>
        /// The callback passed to Hide runs after the hide completes, so the controller resumes
        /// only once the popup is gone.
        /// </summary>
        public virtual void OnClose()
        {
            this.Hide(this.OnCloseOnComplete);
        }

        private void OnCloseOnComplete()
        {
            controller.Resume();
        }

        /// <summary>
        /// The curtain is created and any earlier curtain tween is stopped. It then fades to full
        /// cover over 0.2 s, and the popup is hidden only after it is fully opaque.
        /// </summary>
        public virtual void OnRestart()
        {
            controller.environment.curtain.Create(true);

            controller.environment.curtain.StopTweens(false);
            controller.environment.curtain.Sequence
                (
                    controller.environment.curtain.Fade(0.2, 1),
                    controller.environment.curtain.Finish(() =>
                    {
                        this.Hide(this.OnRestartOnHideCompleted);
                    })
                );
        }

        /// <summary>
        /// This runs after the popup has hidden, while the curtain still covers the screen. The
        /// curtain then fades out over 0.2 s and is destroyed in the fade's Finish.
        /// </summary>
        private void OnRestartOnHideCompleted()
        {
            controller.environment.curtain.Sequence(
                    controller.environment.curtain.Fade(0.2, 0),
                    controller.environment.curtain.Finish(() =>
                    {
                        controller.environment.curtain.Destroy(true);
                    })
                );

            controller.Resume();
            // The state is cleared to NONE just before ChangeState, so the switch to GAME is
            // requested from NONE.
            controller.state = Controller.State.NONE;
            controller.popups.pause.Destroy(true);
            controller.Resume();
            controller.ChangeState(Controller.State.GAME, 0);
        }

        public override void OnShow() { base.OnShow(); }
        /// <summary>
        /// After the base handling, both buttons are destroyed, so the next CustomShow must
        /// recreate them with Create.
        /// </summary>
        public override void OnHide()
        {
            base.OnHide();

            this.buttons.resume.Destroy(true);
            this.buttons.restart.Destroy(true);
        }

        [Serializable]
        public struct Buttons
        {
            public Button resume;

            public Button restart;
        }

        [Serializable]
        public struct Texts
        {
            public Text title;
        }
    }
}
