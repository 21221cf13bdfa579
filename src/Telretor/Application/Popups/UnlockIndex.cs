/*
 * Shows an unlock popup for one store item of type BALL, SKIN or SONG. Show records the item's
 * index and type, marks that store item SELECTED, stores the hide callback and calls the base
 * Show. CustomShow reads the recorded type and index, so Show must set them before CustomShow
 * runs. CustomShow builds only the preview and title for that type, then animates the shared
 * background, glow and close button. CustomHide tweens out every preview and title whatever the
 * type, and destroys the popup half a second later.
 */
using DG.Tweening;
using Telretor.Application.Misc;
using Telretor.Application.Popups;
using Telretor.Entities;
using System;
using UnityEngine;
using UnityEngine.Serialization;
using Telretor.Audio;

namespace Telretor.Application.Popups
{
    /// <summary>
    /// Popup whose scene references are all filled in through serialized fields; the
    /// FormerlySerializedAs attributes keep values saved under the older field names.
    /// </summary>
    public class UnlockIndex : Popup
    {
        [Header("UnlockIndex references")]
        [FormerlySerializedAs("bde")]
        public Buttons buttons;
        [FormerlySerializedAs("bdf")]
        public Texts texts;
        [Header("UnlockIndex references")]
        [FormerlySerializedAs("bdg")]
        public Node background;
        [FormerlySerializedAs("bdh")]
        public Node glow;
        [FormerlySerializedAs("bdi")]
        public Node ballPreview;
        [FormerlySerializedAs("bdj")]
        public Node[] skinPreviews;
        [FormerlySerializedAs("bdk")]
        public Node songPreview;

        [Header("UnlockIndex audio references")]
        [FormerlySerializedAs("bdl")]
        public Audio audio;

        /// <summary>
        /// Set by Show and read by CustomShow, both to choose the switch branch and to build
        /// texture paths and array indices.
        /// </summary>
        protected Item.Type itemType;
        protected int itemIndex;
        /// <summary>
        /// Stores the callback in hideCallback before calling base.Show, so every closing path
        /// later passes it to Hide.
        /// </summary>
        public virtual void Show(int index, Item.Type type, Action callback)
        {
            base.hideCallback = callback;
            itemIndex = index;
            itemType = type;
            // The store item is switched to SELECTED before the popup appears.
            var item = controller.controllers.store.GetItemByIndex(type, index);
            item.ChangeState(controller, Item.State.SELECTED, false);
            base.Show(null);
            Sound.Play(audio.action, -1, -1);
        }
        /// <summary>
        /// OnConfirm, OnClose, OnBack and OnContinue are identical: each hides the popup with the
        /// callback stored by Show.
        /// </summary>
        public virtual void OnConfirm()
        {
            base.Hide(hideCallback);
        }
        public override bool CustomShow()
        {
            // OnShow runs right after Create and before any tween is built.
            base.Create(true);
            OnShow();

            // Any other item type creates no preview or title, and only the background, glow and
            // close button animate in.
            switch (itemType)
            {
                case Item.Type.BALL:
                    ballPreview.Create(true);
                    // The texture path is the folder plus the raw index, so itemIndex 5 loads
                    // "Balls/5".
                    Node_Misc.SetTexture(ballPreview, "Balls/" + itemIndex);
                    Node_Color.SetFade(ballPreview, 0);
                    Node_Scale.SetScale(ballPreview, 0);
                    // Spawn runs the three sequences in parallel. Two of them grow and fade the
                    // preview in from zero after a 0.2 delay, and the third keeps rotating it in
                    // incremental loops.
                    ballPreview.Spawn(
                        ballPreview.Sequence(Tweener_Delay.Delay(ballPreview, 0.2), Tweener_Scale.Scale(ballPreview, 0.6, 300).SetEase(Ease.OutElastic, 0f, 0.6f)),
                        ballPreview.Sequence(Tweener_Delay.Delay(ballPreview, 0.2), Tweener_Color.Fade(ballPreview, 0.6, 1).SetEase(Ease.OutElastic, 0f, 0.6f)),
                        ballPreview.Sequence(Tweener_Rotate.RotateBy(ballPreview, 3, 0, -90, 0), Tweener_Misc.Loops(ballPreview, LoopType.Incremental))
                        );
                    texts.title1.Create(true);
                    Node_Color.SetFade(texts.title1, 0);
                    // The title starts at y -300, and the MoveBy of -200 ends it at -500 as it
                    // fades in.
                    Node_Position.SetPosition(texts.title1, 0, -300);
                    texts.title1.Spawn(
                        texts.title1.Sequence(Tweener_Move.MoveBy(texts.title1, 0.6, 0, -200).SetEase(Ease.OutElastic, 0f, 0.6f)),
                        texts.title1.Sequence(Tweener_Color.Fade(texts.title1, 0.6, 1).SetEase(Ease.OutElastic, 0f, 0.6f))
                        );
                    break;
                case Item.Type.SKIN:
                    // itemIndex is shifted into a zero-based array index, so itemIndex 2003 gives
                    // skinPreviews[1] and skinPools[1]. An itemIndex below 2002, or one past the
                    // arrays, makes the index access fail.
                    var skinIndex = itemIndex - 2002;
                    // Wraps the running plates count into the pool's range. With a count of 7 and
                    // a pool of 3 plates, plate is 1 and the texture is "Platform/2003/1".
                    var plate = controller.counter.data.plates % controller.elements.skinPools[skinIndex].plates;
                    var texture = "Platform/" + itemIndex + "/" + plate;
                    skinPreviews[skinIndex].Create(true);
                    Node_Misc.SetTexture(skinPreviews[skinIndex], texture);
                    Node_Scale.SetScale(skinPreviews[skinIndex], 0);
                    // The preview starts at y -60. The looping sequence turns it to +60 and back
                    // to -60, and LoopType.Restart repeats that swing for as long as the popup is
                    // shown.
                    Node_Rotation.SetRotation(skinPreviews[skinIndex], -45, -60, 0);
                    skinPreviews[skinIndex].Spawn(
                        skinPreviews[skinIndex].Sequence(Tweener_Delay.Delay(skinPreviews[skinIndex], 0.2), Tweener_Scale.Scale(skinPreviews[skinIndex], 0.6, 20, 20, 20).SetEase(Ease.OutElastic, 0f, 0.6f)),
                        skinPreviews[skinIndex].Sequence(
                            skinPreviews[skinIndex].Sequence(
                                Tweener_Rotate.Rotate(skinPreviews[skinIndex], 3, -45, 60, 0),
                                Tweener_Rotate.Rotate(skinPreviews[skinIndex], 3, -45, -60, 0),
                                Tweener_Misc.Loops(skinPreviews[skinIndex], LoopType.Restart))
                            )
                        );
                    texts.title2.Create(true);
                    Node_Color.SetFade(texts.title2, 0);
                    Node_Position.SetPosition(texts.title2, 0, -300);
                    texts.title2.Spawn(
                        texts.title2.Sequence(Tweener_Move.MoveBy(texts.title2, 0.6, 0, -200).SetEase(Ease.OutElastic, 0f, 0.6f)),
                        texts.title2.Sequence(Tweener_Color.Fade(texts.title2, 0.6, 1).SetEase(Ease.OutElastic, 0f, 0.6f))
                        );
                    break;
                case Item.Type.SONG:
                    songPreview.Create(true);

                    // The song title goes into the first Text component found under songPreview,
                    // and itemIndex is used directly as the index into levels.
                    var text = songPreview.GetComponentInChildren<Telretor.Entities.Text>();
                    var level = controller.controllers.songs.levels[itemIndex];

                    text.SetData(level.title);
                    Node_Color.SetFade(songPreview, 0);
                    Node_Scale.SetScale(songPreview, 0);
                    songPreview.Spawn(
                        songPreview.Sequence(Tweener_Delay.Delay(songPreview, 0.2), Tweener_Scale.Scale(songPreview, 0.6, 1, 1, 1).SetEase(Ease.OutElastic, 0f, 0.6f)),
                        songPreview.Sequence(Tweener_Delay.Delay(songPreview, 0.2).SetEase(Ease.OutElastic, 0f, 0.6f)),
                        songPreview.Sequence(Tweener_Delay.Delay(songPreview, 0.2), Tweener_Color.Fade(songPreview, 0.6, 1).SetEase(Ease.OutElastic, 0f, 0.6f))
                        );
                    texts.title3.Create(true);
                    Node_Color.SetFade(texts.title3, 0);
                    Node_Position.SetPosition(texts.title3, 0, -300);
                    texts.title3.Spawn(
                        texts.title3.Sequence(Tweener_Move.MoveBy(texts.title3, 0.6, 0, -200).SetEase(Ease.OutElastic, 0f, 0.6f)),
                        texts.title3.Sequence(Tweener_Color.Fade(texts.title3, 0.6, 1).SetEase(Ease.OutElastic, 0f, 0.6f))
                        );
                    break;
            }

            background.Create(true);
            // The background starts fully opaque white and, after 0.05, tweens to a dark grey of
            // 0.12 on each channel.
            Node_Color.SetColor(background, 1, 1, 1, 1);
            background.Sequence(
                Tweener_Delay.Delay(background, 0.05),
                Tweener_Color.Color(background, 0.3, 0.12, 0.12, 0.12, 1)
                );
            glow.Create(true);
            // The glow fades only to 0.4 rather than fully in, and its second-to-last sequence
            // keeps rotating it around z in incremental loops.
            Node_Color.SetFade(glow, 0);
            Node_Scale.SetScale(glow, 0);
            Node_Rotation.SetRotation(glow, 0);
            glow.Spawn(
                glow.Sequence(Tweener_Delay.Delay(glow, 0.3), Tweener_Color.Fade(glow, 0.6, 0.4).SetEase(Ease.OutElastic, 0f, 0.6f)),
                glow.Sequence(Tweener_Delay.Delay(glow, 0.3), Tweener_Scale.Scale(glow, 0.6, 1).SetEase(Ease.OutElastic, 0f, 0.6f)),
                glow.Sequence(Tweener_Rotate.RotateBy(glow, 1, 0, 0, 10), Tweener_Misc.Loops(glow, LoopType.Incremental))
                );
            buttons.close.Create(true);
            Node_Color.SetFade(buttons.close, 0);
            Node_Scale.SetScale(buttons.close, 1);
            // Starts 300 units up, and the MoveBy of 200 ends it at 500. It appears and takes input
            // only after a 1 s delay, so it cannot be tapped before the reveal has mostly played.
            Node_Position.SetPosition(buttons.close, 0, 300);
            buttons.close.SetInteractions(false);
            // The Finish step sits between the 1 s delay and the fade, so input comes back at the
            // moment the button starts to appear.
            buttons.close.Spawn(
                buttons.close.Sequence(Tweener_Delay.Delay(buttons.close, 1), Tweener_Misc.Finish(buttons.close, () => buttons.close.SetInteractions(true)), Tweener_Color.Fade(buttons.close, 0.6, 1).SetEase(Ease.OutElastic, 0f, 0.6f)),
                buttons.close.Sequence(Tweener_Delay.Delay(buttons.close, 1), Tweener_Move.MoveBy(buttons.close, 0.6, 0, 200).SetEase(Ease.OutElastic, 0f, 0.6f))
            );

            return true;
        }
        public override bool CustomHide()
        {
            // Tweens out every preview and title, including those never created for the current
            // type.
            background.Sequence(
                Tweener_Delay.Delay(background, 0.3),
                Tweener_Color.Fade(background, 0.2, 0).SetEase(Ease.InElastic, 0f, 0.6f)
                );
            // StopTweens runs before each outro so the infinite rotation loops and any unfinished
            // intro tweens do not fight the hide tweens.
            glow.StopTweens(false);
            glow.Sequence(
                Tweener_Color.Fade(glow, 0.2, 0).SetEase(Ease.InElastic, 0f, 0.6f)
                );
            texts.title1.StopTweens(false);
            // Titles move up 800 and fade out over 0.2.
            texts.title1.Spawn(texts.title1.Sequence(Tweener_Move.MoveBy(texts.title1, 0.2, 0, 800).SetEase(Ease.InElastic, 0f, 0.6f)), texts.title1.Sequence(Tweener_Color.Fade(texts.title1, 0.2, 0).SetEase(Ease.InElastic, 0f, 0.6f)));
            texts.title2.StopTweens(false);
            texts.title2.Spawn(texts.title2.Sequence(Tweener_Move.MoveBy(texts.title2, 0.2, 0, 800).SetEase(Ease.InElastic, 0f, 0.6f)), texts.title2.Sequence(Tweener_Color.Fade(texts.title2, 0.2, 0).SetEase(Ease.InElastic, 0f, 0.6f)));
            texts.title3.StopTweens(false);
            texts.title3.Spawn(texts.title3.Sequence(Tweener_Move.MoveBy(texts.title3, 0.2, 0, 800).SetEase(Ease.InElastic, 0f, 0.6f)), texts.title3.Sequence(Tweener_Color.Fade(texts.title3, 0.2, 0).SetEase(Ease.InElastic, 0f, 0.6f)));
            ballPreview.StopTweens(false);
            ballPreview.Spawn(
                ballPreview.Sequence(Tweener_Delay.Delay(ballPreview, 0.2), Tweener_Color.Fade(ballPreview, 0.2, 0).SetEase(Ease.InElastic, 0f, 0.6f)),
                ballPreview.Sequence(Tweener_Delay.Delay(ballPreview, 0.2), Tweener_Scale.Scale(ballPreview, 0.2, 0).SetEase(Ease.InElastic, 0f, 0.6f))
                );
            // Every skin preview is animated out, not only the one picked by skinIndex.
            foreach (var node in skinPreviews)
            {
                node.StopTweens(false);
                node.Spawn(
                    node.Sequence(Tweener_Delay.Delay(node, 0.2), Tweener_Color.Fade(node, 0.2, 0).SetEase(Ease.InElastic, 0f, 0.6f)),
                    node.Sequence(Tweener_Delay.Delay(node, 0.2), Tweener_Scale.Scale(node, 0.2, 0).SetEase(Ease.InElastic, 0f, 0.6f))
                    );
            }
            songPreview.StopTweens(false);
            songPreview.Spawn(
                songPreview.Sequence(Tweener_Delay.Delay(songPreview, 0.2), Tweener_Color.Fade(songPreview, 0.2, 0).SetEase(Ease.InElastic, 0f, 0.6f)),
                songPreview.Sequence(Tweener_Delay.Delay(songPreview, 0.2), Tweener_Scale.Scale(songPreview, 0.2, 0).SetEase(Ease.InElastic, 0f, 0.6f))
                );
            // Input is turned off first so the button cannot be tapped again while it animates
            // away.
            buttons.close.SetInteractions(false);
            buttons.close.StopTweens(false);
            buttons.close.Spawn(
                buttons.close.Sequence(Tweener_Delay.Delay(buttons.close, 0), Tweener_Move.MoveBy(buttons.close, 0.2, 0, -100).SetEase(Ease.InElastic, 0f, 0.6f)),
                buttons.close.Sequence(Tweener_Delay.Delay(buttons.close, 0), Tweener_Color.Fade(buttons.close, 0.2, 0).SetEase(Ease.InElastic, 0f, 0.6f))
                );
            // The 0.5 delay matches the slowest outro, the background's 0.3 delay plus its 0.2
            // fade, so OnHide and Destroy run only after every node has finished.
            this.Sequence(Tweener_Delay.Delay(this, 0.5), Tweener_Misc.Finish(this, delegate { OnHide(); Destroy(true); }));
            return true;
        }
        /// <summary>
        /// Only forwards to base.OnShow.
        /// </summary>
        public override void __n8c93cfb8b905f1a56207d4c0()
        {
            base.OnShow();
        }
        public virtual void OnClose()
        {
            base.Hide(hideCallback);
        }
        /// <summary>
        /// After the base hide logic runs, the close button is destroyed;
        /// __na775fb1d71121bdc08fe4724 and __na289a2141ebc6571febe9ff0 do the same.
        /// </summary>
        public override void OnHide()
        {
            base.OnHide();
            buttons.close.Destroy(true);
        }
        public override void __na775fb1d71121bdc08fe4724()
        {
            base.OnHide();
            buttons.close.Destroy(true);
        }
        public override void __n0b4fc0e795d8d05d263ddd85()
        {
            base.OnShow();
        }
        /// <summary>
        /// Called from CustomShow once the popup is created, and only forwards to the base class.
        /// </summary>
        public override void OnShow()
        {
            base.OnShow();
        }
        public virtual void OnBack()
        {
            base.Hide(hideCallback);
        }
        public override void __na289a2141ebc6571febe9ff0()
        {
            base.OnHide();
            buttons.close.Destroy(true);
        }
        public virtual void OnContinue()
        {
            base.Hide(hideCallback);
        }
        /// <summary>
        /// The action source is played once, by Show.
        /// </summary>
        [Serializable]
        public struct Audio
        {
            public AudioSource action;
        }
        [Serializable]
        public struct Buttons
        {
            public Telretor.Entities.Button close;
        }
        [Serializable]
        public struct Texts
        {
            /// <summary>
            /// title1 belongs to the BALL branch, title2 to SKIN and title3 to SONG, but CustomHide
            /// animates all three out.
            /// </summary>
            public Telretor.Entities.Text title1;
            public Telretor.Entities.Text title2;
            public Telretor.Entities.Text title3;
        }
    }
}
