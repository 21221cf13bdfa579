/*
 * Shows a currency reward popup that animates in, credits the reward, then animates out and
 * destroys itself. Show(int) stores the amount in count and then calls Show(null). CustomShow
 * builds timed tweens for the backdrop, light, rotating background and item. Half a second in,
 * SpawnAction bursts particles, adds count to the counter, saves it and plays a sound. Two seconds
 * after CustomShow starts, HideAction calls Hide. CustomHide then fades the nodes out and, after
 * 0.5 s, destroys the popup before calling OnHide.
 */
namespace Telretor.Application.Popups {
    using Telretor.Entities;

    using System;

    using DG.Tweening;

    using UnityEngine;

    using Random = UnityEngine.Random;

    public class CurrencyPromotion : Popup {
        [Serializable]
        public struct Audio {

            /// <summary>
            /// Sound played once per show, when the particle burst fires in SpawnAction.
            /// </summary>
            public AudioSource action;
        }

        // references
        [Header("CurrencyPromotion references")]
        public Text text;

        public Node backdrop;

        public Node backgroundLight;

        public Node background;

        public Node item;

        // audio references
        [Header("CurrencyPromotion audio references")]
        public Audio audio;

        // variables
        protected int count;

        public override void OnShow() {
            base.OnShow();
        }

        public override void OnHide() {
            base.OnHide();
        }

        protected override void OnDestroy() {
            base.OnDestroy();
        }

        /// <summary>
        /// The backdrop waits 0.3 s and then fades for 0.2 s, so it is the last node to disappear.
        /// Background, light and item have their running show tweens stopped first, which also ends
        /// the looping rotation. The backdrop's tweens are not stopped.
        /// </summary>
        public override bool CustomHide() {
            backdrop.Sequence(
                Tweener_Delay.Delay(backdrop, 0.3f),
                Tweener_Color.Fade(backdrop, 0.2d, 0).SetEase(Ease.InElastic, 0, 0.6f)
            );
            background.StopTweens(false);
            background.Sequence(
                Tweener_Color.Fade(background, 0.2d, 0).SetEase(Ease.InElastic, 0, 0.6f)
            );
            backgroundLight.StopTweens(false);
            backgroundLight.Spawn(
                backgroundLight.Sequence(
                    Tweener_Delay.Delay(backgroundLight, 0.2d),
                    Tweener_Color.Fade(backgroundLight, 0.2d, 0).SetEase(Ease.InElastic, 0, 0.6f)
                ),
                backgroundLight.Sequence(
                    Tweener_Delay.Delay(backgroundLight, 0.2d),
                    Tweener_Scale.Scale(backgroundLight, 0.2d, 0).SetEase(Ease.InElastic, 0, 0.6f)
                )
            );
            item.StopTweens(false);
            item.Spawn(
                item.Sequence(
                    Tweener_Delay.Delay(item, 0.2d),
                    Tweener_Color.Fade(item, 0.2d, 0).SetEase(Ease.InElastic, 0, 0.6f)
                ),
                item.Sequence(
                    Tweener_Delay.Delay(item, 0.2d),
                    Tweener_Scale.Scale(item, 0.2d, 0).SetEase(Ease.InElastic, 0, 0.6f)
                )
            );
            // The 0.5 s delay equals the backdrop's 0.3 s wait plus its 0.2 s fade, the longest
            // hide chain, so destruction comes after every fade has had time to finish.
            this.Sequence(Tweener_Delay.Delay(this, 0.5f), Tweener_Misc.Finish(this, DestroyAndInvokeOnHide));
            return true;
        }

        public override bool CustomShow() {
            Create(true);
            OnShow();

            // spawn background
            backdrop.Create(true);
            // The backdrop starts opaque white and, after 0.05 s, darkens to 0.12 grey over 0.3 s.
            Node_Color.SetColor(backdrop, 1, 1, 1, 1);
            backdrop.Sequence(Tweener_Delay.Delay(backdrop, 0.05f), Tweener_Color.Color(backdrop, 0.3f, 0.12f, 0.12f, 0.12f, 1));

            // set text
            text.SetData(count);

            // spawn background light
            backgroundLight.Create(true);
            Node_Color.SetFade(backgroundLight, 0);
            Node_Scale.SetScale(backgroundLight, 0);

            // SpawnAction sits after the 0.5 s delay and before the scale tween, so the particle
            // burst, currency credit and sound happen as the light starts to grow. Both sequences
            // wait the same 0.5 s.
            backgroundLight.Spawn(
                backgroundLight.Sequence(
                    Tweener_Delay.Delay(backgroundLight, 0.5f),
                    Tweener_Misc.Finish(backgroundLight, SpawnAction),
                    Tweener_Scale.Scale(backgroundLight, 0.6f, 1).SetEase(Ease.OutElastic, 0, 0.6f)
                ),
                backgroundLight.Sequence(
                    Tweener_Delay.Delay(backgroundLight, 0.5f),
                    Tweener_Color.Fade(backgroundLight, 0.6f, 1).SetEase(Ease.OutElastic, 0, 0.6f)
                )
            );

            // spawn rotating background
            background.Create(true);
            Node_Color.SetFade(background, 0);
            Node_Scale.SetScale(background, 0);
            Node_Rotation.SetRotation(background, 0);

            // The background only fades to 0.4 alpha, not fully opaque. LoopType.Incremental keeps
            // adding to the previous end rotation on each loop, so the spin carries on across
            // loops rather than snapping back.
            background.Spawn(
                background.Sequence(Tweener_Delay.Delay(background, 0.3f), Tweener_Color.Fade(background, 0.6f, 0.4f).SetEase(Ease.OutElastic, 0, 0.6f)),
                background.Sequence(Tweener_Delay.Delay(background, 0.3f), Tweener_Scale.Scale(background, 0.6f, 1).SetEase(Ease.OutElastic, 0, 0.6f)),
                background.Sequence(Tweener_Rotate.RotateBy(background, 1, 0, 0, 10f), Tweener_Misc.Loops(background, LoopType.Incremental))
            );

            item.Create(true);
            Node_Color.SetFade(item, 0);
            Node_Scale.SetScale(item, 0);

            item.Spawn(
                item.Sequence(
                    Tweener_Delay.Delay(item, 0.2f),
                    Tweener_Scale.Scale(item, 0.6f, 1).SetEase(Ease.OutElastic, 0, 0.6f)
                ),
                item.Sequence(
                    Tweener_Delay.Delay(item, 0.2f),
                    Tweener_Color.Fade(item, 0.6f, 1).SetEase(Ease.OutElastic, 0, 0.6f)
                )
            );

            // The popup hides itself 2 s after CustomShow starts, with no input from the player.
            this.Sequence(
                Tweener_Delay.Delay(this, 2f),
                Tweener_Misc.Finish(this, HideAction)
            );

            return true;
        }

        protected override void OnLocalize()
        {
            base.OnLocalize();

            // Unity's integer Random.Range excludes its upper bound, so the sprite is one of
            // present.1 through present.5.
            item.SetSprite(string.Format("present.{0}", Random.Range(1, 6)));
        }

        /// <summary>
        /// Destroy runs before OnHide, so the popup's nodes are already gone when the base hide
        /// handling runs.
        /// </summary>
        void DestroyAndInvokeOnHide()
        {
            Destroy(true);
            OnHide();
        }

        void HideAction()
        {
            Hide(null);
        }

        void SpawnAction()
        {
            // Fifty particles from the shared pool are parented to the backdrop. Each one is
            // placed at random within ±400 on x and ±600 on y, and starts at scale 0.
            for (int i = 0; i < 50; i++) {
                Node particle = controller.elements.particlePool.Create();
                Node_Misc.SetParent(particle, this.backdrop, false);
                Node_Color.SetFade(particle, 1);
                Node_Scale.SetScale(particle, 0);
                Node_Rotation.SetRotation(particle, 0, 0, 0);
                Node_Position.SetPosition(
                    particle,
                    UnityEngine.Random.Range(-400f, 400f),
                    UnityEngine.Random.Range(-600f, 600f),
                    0
                );
                particle.Sequence(
                    Tweener_Delay.Delay(particle, 0, 0.1f),
                    Tweener_Scale.Scale(particle, 0.6f, 1).SetEase(Ease.OutElastic, 3, 0),
                    Tweener_Delay.Delay(particle, 0, 0.2f),
                    Tweener_Misc.Finish(
                        particle,
                        delegate () {
                            // This captures the particle created in this pass of the loop.
                            particle.Destroy();
                        }
                    )
                );
            }
            // The credit and save happen inside the burst callback, so they run once each time the
            // show animation reaches its 0.5 s mark.
            controller.counter.OnCurrency(count);
            controller.counter.Save();

            Telretor.Audio.Sound.Play(audio.action, -1, -1);
        }

        /// <summary>
        /// count has to be stored before Show(null), because CustomShow writes it into the text and
        /// SpawnAction credits it to the counter.
        /// </summary>
        public virtual void Show(int count) {
            this.count = count;

            Show(null);
        }
    }
}
