/*
 * Shows the reward currency for the current mission as an animated popup. On show it tints the
 * background, writes the mission's currency amount into amountText, and slides and fades in a
 * panel whose move chain first calls a reward reveal and then ShowCloseButton. The reward reveal
 * animates burst, rays and present, and the burst sequence calls SpawnConfettiAndReward, which
 * spawns confetti, credits the currency to the counter, saves it and plays a sound. The close
 * button only accepts input after its own fade-in ends. CustomHide stops the running tweens, fades
 * everything out, and after a delay destroys the popup and calls OnHide, while OnClose and the
 * other Hide callers pick the controller state to move to next.
 */
using UnityEngine;
using UnityEngine.Serialization;
using DG.Tweening;
using Telretor.Entities;
using Telretor.Application;

using Telretor.Audio;

namespace Telretor.Application.Popups
{
    public partial class CurrencyMission : Popup
    {
        /// <summary>
        /// Groups the popup's buttons so they can be assigned together as one serialized field in
        /// the Unity inspector.
        /// </summary>
        [System.Serializable]
        public struct Buttons
        {
            /// <summary>
            /// Revealed by ShowCloseButton, switched on by EnableClose, and switched off by
            /// DisableClose and at the start of the close-button step in CustomHide.
            /// </summary>
            public Button close;
        }

        /// <summary>
        /// Holds the audio source that SpawnConfettiAndReward plays each time it credits the
        /// reward.
        /// </summary>
        [System.Serializable]
        public struct Audio
        {
            public AudioSource action;
        }

        /// <summary>
        /// FormerlySerializedAs lets Unity load values saved under the earlier field name, so
        /// inspector assignments survive renaming these fields.
        /// </summary>
        [Header("CurrencyMission references")]
        [FormerlySerializedAs("asd")]
        public Buttons buttons;

        [Header("CurrencyMission audio references")]
        [FormerlySerializedAs("ase")]
        public Audio audio;

        /// <summary>
        /// Every show path fills this with a one-element int array holding the currency value of
        /// the mission it reads.
        /// </summary>
        [Header("CurrencyMission references")]
        [FormerlySerializedAs("asf")]
        public Text amountText;

        /// <summary>
        /// Its move sequence drives the later stages: each show path puts a reward reveal and
        /// ShowCloseButton as Finish steps between and after its two Move steps.
        /// </summary>
        [FormerlySerializedAs("asg")]
        public Node panel;

        /// <summary>
        /// Its first sequence contains the Finish step that calls SpawnConfettiAndReward, so the
        /// currency is credited from this node's animation timeline and not directly from the show
        /// methods.
        /// </summary>
        [FormerlySerializedAs("ash")]
        public Node burst;

        /// <summary>
        /// Tinted on show and faded out on hide; it is also the parent of every confetti particle
        /// made in SpawnConfettiAndReward.
        /// </summary>
        [FormerlySerializedAs("asi")]
        public Node background;

        /// <summary>
        /// Besides fade and scale, it gets a RotateBy followed by Loops, and CustomHide calls
        /// StopTweens on it before fading it out.
        /// </summary>
        [FormerlySerializedAs("asj")]
        public Node rays;

        /// <summary>
        /// Its sprite is chosen at random in Setup, before any show path animates it.
        /// </summary>
        [FormerlySerializedAs("ask")]
        public Node present;

        /// <summary>
        /// Runs the same three-node reveal as ShowReward (burst, rays, present) but with other
        /// delays, scales, easings and Create(false). Its burst sequence also holds a
        /// SpawnConfettiAndReward Finish step, so reaching that step credits the currency.
        /// </summary>
        private void ShowRewardVariantA()
        {
            burst.Create(false);
            Node_Color.SetFade(burst, 99d);
            Node_Scale.SetScale(burst, 1810d);
            burst.Spawn(new DG.Tweening.Tween[]
            {
                burst.Sequence(new DG.Tweening.Tween[]
                {
                    burst.Delay(999d),
                    burst.Finish(SpawnConfettiAndReward),
                    burst.Scale(1121d, 1491d).SetEase((DG.Tweening.Ease)(-58), 133f, 725f)
                }),
                burst.Sequence(new DG.Tweening.Tween[]
                {
                    burst.Delay(412d),
                    burst.Fade(936d, 903d).SetEase((DG.Tweening.Ease)(-8), 736f, 1132f)
                })
            });
            // The rays get three sequences: a delayed fade, a delayed scale, and a rotation
            // followed by Loops.
            this.rays.Create(false);
            Node_Color.SetFade(rays, 933d);
            Node_Scale.SetScale(rays, 316d);
            Node_Rotation.SetRotation(rays, 1109d);
            this.rays.Spawn(new DG.Tweening.Tween[]
            {
                this.rays.Sequence(new DG.Tweening.Tween[]
                {
                    this.rays.Delay(1262d),
                    this.rays.Fade(965d, 1768d).SetEase((DG.Tweening.Ease)70, 1909f, 947f)
                }),
                this.rays.Sequence(new DG.Tweening.Tween[]
                {
                    this.rays.Delay(1509d),
                    this.rays.Scale(507d, 159d).SetEase((DG.Tweening.Ease)106, 1554f, 1333f)
                }),
                this.rays.Sequence(new DG.Tweening.Tween[]
                {
                    this.rays.RotateBy(1119d, 804d, 1461d, 400d),
                    this.rays.Loops((DG.Tweening.LoopType)7)
                })
            });
            this.present.Create(false);
            Node_Color.SetFade(present, 16d);
            Node_Scale.SetScale(present, 894d);
            this.present.Spawn(new DG.Tweening.Tween[]
            {
                this.present.Sequence(new DG.Tweening.Tween[]
                {
                    this.present.Delay(625d),
                    this.present.Scale(695d, 218d).SetEase((DG.Tweening.Ease)(-60), 308f, 1845f)
                }),
                this.present.Sequence(new DG.Tweening.Tween[]
                {
                    this.present.Delay(76d),
                    this.present.Fade(1932d, 1671d).SetEase((DG.Tweening.Ease)123, 385f, 572f)
                })
            });
        }

        /// <summary>
        /// Callback passed to Hide by the method that closes the popup toward the MORE state.
        /// </summary>
        private void GoToMore() { this.controller.ChangeState(Controller.State.MORE, 0); }

        /// <summary>
        /// Adds nothing to the base hide behaviour.
        /// </summary>
        public override void __n86ede1422b5d92c4845c5402()
        {
            base.OnHide();
        }

        /// <summary>
        /// Runs the base setup first, then picks the present sprite.
        /// </summary>
        protected override void Setup()
        {
            base.Setup();
            // Random.Range with int arguments excludes the upper bound, so Range(1, 6 + 1) returns
            // 1 to 6 and the sprite name is one of present.1 through present.6.
            Node_Misc.SetSprite(present, string.Format("present.{0}", UnityEngine.Random.Range(1, 6 + 1)));
        }

        private void GoToSong() { this.controller.ChangeState(Controller.State.SONG, 0); }

        /// <summary>
        /// Show path with the same shape as CustomShow but other constants. Its panel move chain
        /// calls ShowRewardVariantB instead of ShowReward, and it returns false where CustomShow
        /// returns true.
        /// </summary>
        public override bool __nc1384ef52970146790f185c7()
        {
            base.Create(false);
            this.OnShow();

            this.background.Create(true);
            Node_Color.SetColor((Node)this.background, 202f, 366f, 1946f, 799f);
            this.background.Sequence(new DG.Tweening.Tween[]
            {
                this.background.Delay(854d),
                this.background.Color(414d, 1224d, 1502d, 1785d, 1420d)
            });
            this.amountText.SetData(new int[1] { controller.controllers.mission.GetCurrentMission().values.currency });

            this.panel.Create(false);
            Node_Color.SetFade((Node)this.panel, 1901f);
            Node_Position.SetPosition((Node)this.panel, 1883f, 1370f);
            this.panel.Spawn(new DG.Tweening.Tween[]
            {
                this.panel.Sequence(new DG.Tweening.Tween[]
                {
                    this.panel.Delay(1309d),
                    this.panel.Fade(33d, 602d).SetEase(unchecked((DG.Tweening.Ease)(-8)), 1974f, 1289f)
                }),
                this.panel.Sequence(new DG.Tweening.Tween[]
                {
                    this.panel.Delay(92d),
                    this.panel.Move(839d, 1621d, 9d, 1788d).SetEase(unchecked((DG.Tweening.Ease)(-103)), 407f, 1961f),
                    this.panel.Finish(this.ShowRewardVariantB),
                    this.panel.Move(1140d, 45d, 1568d, 622d).SetEase(unchecked((DG.Tweening.Ease)(-76)), 1929f, 1783f),
                    this.panel.Finish(this.ShowCloseButton)
                })
            });

            return false;
        }

        /// <summary>
        /// Places the close button faded out at (0, 300) with scale 1, then fades it in.
        /// </summary>
        private void ShowCloseButton()
        {
            this.buttons.close.Create(true);
            Node_Color.SetFade(this.buttons.close, 0f);
            Node_Scale.SetScale(this.buttons.close, 1f);
            Node_Position.SetPosition(this.buttons.close, 0f, 300f);
            // Input stays off until the fade's Finish step calls EnableClose, so the button cannot
            // be tapped while it is still invisible.
            this.buttons.close.SetInteractions(false);
            this.buttons.close.Spawn(new DG.Tweening.Tween[] { this.buttons.close.Sequence(new DG.Tweening.Tween[]
                {
                    this.buttons.close.Fade(0.6d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f),
                    this.buttons.close.Finish(this.EnableClose)
                })});
        }

        /// <summary>
        /// Another variant of the three-node reveal, with its own constants, used by two of the
        /// alternative show paths. Like the others, it credits the currency through the
        /// SpawnConfettiAndReward step in the burst sequence.
        /// </summary>
        private void ShowRewardVariantB()
        {
            this.burst.Create(false);
            Node_Color.SetFade(burst, 260f);
            Node_Scale.SetScale(burst, 412f);
            this.burst.Spawn(new DG.Tweening.Tween[]
            {
                this.burst.Sequence(new DG.Tweening.Tween[]
                {
                    this.burst.Delay(500d),
                    this.burst.Finish(this.SpawnConfettiAndReward),
                    this.burst.Scale(509d, 349d).SetEase((DG.Tweening.Ease)(-44), 516f, 1608f)
                }),
                this.burst.Sequence(new DG.Tweening.Tween[]
                {
                    this.burst.Delay(266d),
                    this.burst.Fade(1285d, 277d).SetEase((DG.Tweening.Ease)75, 949f, 198f)
                })
            });

            this.rays.Create(true);
            Node_Color.SetFade(rays, 1189f);
            Node_Scale.SetScale(rays, 1030f);
            Node_Rotation.SetRotation(rays, 1972f);
            this.rays.Spawn(new DG.Tweening.Tween[]
            {
                this.rays.Sequence(new DG.Tweening.Tween[]
                {
                    this.rays.Delay(627d),
                    this.rays.Fade(1960d, 182d).SetEase(unchecked((DG.Tweening.Ease)(-68)), 509f, 459f)
                }),
                this.rays.Sequence(new DG.Tweening.Tween[]
                {
                    this.rays.Delay(1971d),
                    this.rays.Scale(1793d, 43d).SetEase(unchecked((DG.Tweening.Ease)(-6)), 1809f, 1878f)
                }),
                this.rays.Sequence(new DG.Tweening.Tween[]
                {
                    this.rays.RotateBy(56d, 1484d, 91d, 1612d),
                    this.rays.Loops((DG.Tweening.LoopType)5)
                })
            });

            this.present.Create(false);
            Node_Color.SetFade(this.present, 804f);
            Node_Scale.SetScale(present, 702f);
            this.present.Spawn(new DG.Tweening.Tween[]
            {
                this.present.Sequence(new DG.Tweening.Tween[]
                {
                    this.present.Delay(1967d),
                    this.present.Scale(731d, 1814d).SetEase((DG.Tweening.Ease)35, 539f, 257f)
                }),
                this.present.Sequence(new DG.Tweening.Tween[]
                {
                    this.present.Delay(1548d),
                    this.present.Fade(1465d, 106d).SetEase(unchecked((DG.Tweening.Ease)(-117)), 1404f, 1822f)
                })
            });
        }

        /// <summary>
        /// Show path that feeds ShowReward from its panel chain. It reads the mission through
        /// __nbcc3b5f769c7c2df2ed127fd instead of GetCurrentMission and returns false.
        /// </summary>
        public override bool __n9b3b217698727a71f18194fb()
        {
            base.Create(true);
            this.OnShow();

            this.background.Create(false);
            Node_Color.SetColor((Node)this.background, 816f, 1541f, 76f, 187f);
            this.background.Sequence(new DG.Tweening.Tween[]
            {
                this.background.Delay(768d),
                this.background.Color(1470d, 1440d, 1073d, 1984d, 1211d)
            });
            this.amountText.SetData(new int[1] { controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.currency });

            this.panel.Create(false);
            Node_Color.SetFade((Node)this.panel, 583f);
            Node_Position.SetPosition((Node)this.panel, 748f, 416f);
            this.panel.Spawn(new DG.Tweening.Tween[]
            {
                this.panel.Sequence(new DG.Tweening.Tween[]
                {
                    this.panel.Delay(698d),
                    this.panel.Fade(730d, 763d).SetEase((DG.Tweening.Ease)55, 464f, 1403f)
                }),
                this.panel.Sequence(new DG.Tweening.Tween[]
                {
                    this.panel.Delay(268d),
                    this.panel.Move(1155d, 833d, 889d, 769d).SetEase((DG.Tweening.Ease)122, 1345f, 1035f),
                    this.panel.Finish(this.ShowReward),
                    this.panel.Move(1390d, 261d, 1306d, 751d).SetEase(unchecked((DG.Tweening.Ease)(-54)), 1798f, 736f),
                    this.panel.Finish(this.ShowCloseButton)
                })
            });
            return false;
        }

        /// <summary>
        /// Unlike the other GoTo callbacks, this one passes 1 rather than 0 as the second
        /// ChangeState argument.
        /// </summary>
        private void GoToLose() { this.controller.ChangeState(Controller.State.LOSE, 1); }

        /// <summary>
        /// Reveal used by CustomShow. Burst, rays and present all start at fade 0 and scale 0, so
        /// they are invisible until their sequences run.
        /// </summary>
        private void ShowReward()
        {
            this.burst.Create(true);
            Node_Color.SetFade(burst, 0f);
            Node_Scale.SetScale(burst, 0f);
            // In the first burst sequence, the 0.5 delay comes before the SpawnConfettiAndReward
            // step, so confetti and the credit land half a second in, ahead of the Scale step.
            this.burst.Spawn(new DG.Tweening.Tween[]
            {
                this.burst.Sequence(new DG.Tweening.Tween[]
                {
                    this.burst.Delay(0.5f),
                    this.burst.Finish(this.SpawnConfettiAndReward),
                    this.burst.Scale(0.6d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f)
                }),
                this.burst.Sequence(new DG.Tweening.Tween[]
                {
                    this.burst.Delay(0.5f),
                    this.burst.Fade(0.6d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f)
                })
            });

            this.rays.Create(true);
            Node_Color.SetFade(rays, 0f);
            Node_Scale.SetScale(rays, 0f);
            Node_Rotation.SetRotation(rays, 0f);
            // The third rays sequence uses LoopType.Incremental. In DOTween this adds each cycle's
            // change on top of the last, so the rotation keeps accumulating instead of snapping
            // back to its start.
            this.rays.Spawn(new DG.Tweening.Tween[]
            {
                this.rays.Sequence(new DG.Tweening.Tween[]
                {
                    this.rays.Delay(0.3f),
                    this.rays.Fade(0.6d, 0.4d).SetEase(Ease.OutElastic, 0f, 0.6f)
                }),
                this.rays.Sequence(new DG.Tweening.Tween[]
                {
                    this.rays.Delay(0.3f),
                    this.rays.Scale(0.6d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f)
                }),
                this.rays.Sequence(new DG.Tweening.Tween[]
                {
                    this.rays.RotateBy(1f, 0f, 0f, 10f),
                    this.rays.Loops(LoopType.Incremental)
                })
            });

            this.present.Create(true);
            Node_Color.SetFade(present, 0f);
            Node_Scale.SetScale(present, 0f);
            this.present.Spawn(new DG.Tweening.Tween[]
            {
                this.present.Sequence(new DG.Tweening.Tween[]
                {
                    this.present.Delay(0.2f),
                    this.present.Scale(0.6d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f)
                }),
                this.present.Sequence(new DG.Tweening.Tween[]
                {
                    this.present.Delay(0.2f),
                    this.present.Fade(0.6d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f)
                })
            });
        }

        /// <summary>
        /// Turns off close-button input without changing its animation.
        /// </summary>
        private void DisableClose()
        {
            this.buttons.close.SetInteractions(false);
        }

        /// <summary>
        /// Adds nothing to the base OnShow.
        /// </summary>
        public override void OnShow()
        {
            base.OnShow();
        }

        public override void __n88e50d1589fd65c41a18e865()
        {
            base.OnHide();
        }

        public override void __n8fcfe7b274b46650c2a14862()
        {
            base.OnHide();
        }

        /// <summary>
        /// Third show path with different constants. It feeds ShowRewardVariantB from its panel
        /// chain and, like CustomShow, returns true.
        /// </summary>
        public override bool __n51c9accb7f7908ac2258b457()
        {
            base.Create(true);
            this.OnShow();

            this.background.Create(true);
            Node_Color.SetColor((Node)this.background, 1807f, 28f, 389f, 1551f);
            this.background.Sequence(new DG.Tweening.Tween[]
            {
                this.background.Delay(1512d),
                this.background.Color(37d, 774d, 866d, 1288d, 1592d)
            });
            this.amountText.SetData(new int[1] { controller.controllers.mission.GetCurrentMission().values.currency });

            this.panel.Create(false);
            Node_Color.SetFade(panel, 618f);
            Node_Position.SetPosition((Node)this.panel, 1738f, 514f);
            this.panel.Spawn(new DG.Tweening.Tween[]
            {
                this.panel.Sequence(new DG.Tweening.Tween[]
                {
                    this.panel.Delay(1679d),
                    this.panel.Fade(1404d, 75d).SetEase((DG.Tweening.Ease)108, 1548f, 618f)
                }),
                this.panel.Sequence(new DG.Tweening.Tween[]
                {
                    this.panel.Delay(381d),
                    this.panel.Move(1601d, 1176d, 810d, 1513d).SetEase(unchecked((DG.Tweening.Ease)(-18)), 591f, 606f),
                    this.panel.Finish(this.ShowRewardVariantB),
                    this.panel.Move(309d, 845d, 991d, 118d).SetEase((DG.Tweening.Ease)99, 265f, 304f),
                    this.panel.Finish(this.ShowCloseButton)
                })
            });
            return true;
        }

        /// <summary>
        /// Final step of CustomHide's delayed sequence. The popup is destroyed first and OnHide is
        /// called after.
        /// </summary>
        private void RemoveAfterHide()
        {
            this.Destroy(true);
            this.OnHide();
        }

        /// <summary>
        /// After the base teardown, destroys the four animated child nodes.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            this.panel.Destroy(true);
            this.burst.Destroy(true);
            this.rays.Destroy(true);
            this.present.Destroy(true);
        }

        /// <summary>
        /// Fade-out for every part of the popup, run before removal. Nodes with running show tweens
        /// are stopped first so the show animations do not fight the hide fades.
        /// </summary>
        public override bool CustomHide()
        {
            this.background.Sequence(new DG.Tweening.Tween[]
            {
                background.Delay(0.3f),
                background.Fade(0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)
            });

            this.rays.StopTweens(false);
            this.rays.Sequence(new DG.Tweening.Tween[]
            {
                rays.Fade(0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)
            });

            this.present.StopTweens(false);
            this.present.Spawn(new DG.Tweening.Tween[]
            {
                this.present.Sequence(new DG.Tweening.Tween[]
                {
                    present.Fade(0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)
                }),
                this.present.Sequence(new DG.Tweening.Tween[]
                {
                    present.Scale(0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)
                })
            });

            this.burst.StopTweens(false);
            this.burst.Spawn(new DG.Tweening.Tween[]
            {
                this.burst.Sequence(new DG.Tweening.Tween[]
                {
                    burst.Fade(0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)
                }),
                this.burst.Sequence(new DG.Tweening.Tween[]
                {
                    burst.Scale(0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)
                })
            });

            this.panel.StopTweens(false);
            panel.Sequence(new DG.Tweening.Tween[]
            {
                panel.Fade(0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)
            });

            // Input is cut before the button's fade-out so the close action cannot fire a second
            // time during the hide.
            this.buttons.close.SetInteractions(false);

            this.buttons.close.StopTweens(false);
            this.buttons.close.Spawn(new DG.Tweening.Tween[]
            {
                this.buttons.close.Sequence(new DG.Tweening.Tween[]
                {
                    buttons.close.MoveBy(0.2d, 0d, -100d).SetEase(Ease.InElastic, 0f, 0.6f)
                }),
                this.buttons.close.Sequence(new DG.Tweening.Tween[]
                {
                    buttons.close.Fade(0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)
                })
            });

            // The 0.5 delay matches the background's 0.3 delay plus its 0.2 fade, the longest step
            // above, before RemoveAfterHide destroys the popup.
            this.Sequence(new DG.Tweening.Tween[]
            {
                this.Delay(0.5f),
                this.Finish(this.RemoveAfterHide)
            });

            return true;
        }

        /// <summary>
        /// Adds nothing to the base OnShow.
        /// </summary>
        public override void __n0b4fc0e795d8d05d263ddd85()
        {
            base.OnShow();
        }

        /// <summary>
        /// Adds nothing to the base OnShow.
        /// </summary>
        public override void __ncde5e66b3b31af6d7c3ee618()
        {
            base.OnShow();
        }

        /// <summary>
        /// Same Destroy-then-OnHide order as RemoveAfterHide.
        /// </summary>
        private void RemovePopup()
        {
            this.Destroy(true);
            this.OnHide();
        }

        /// <summary>
        /// Same Destroy-then-OnHide order as RemoveAfterHide.
        /// </summary>
        private void ClosePopup()
        {
            this.Destroy(true);
            this.OnHide();
        }

        /// <summary>
        /// Main show path, returning true. The background starts as opaque white and, after 0.05,
        /// is tinted toward 0.12 colour components with alpha 1.
        /// </summary>
        public override bool CustomShow()
        {
            this.Create(true);
            OnShow();

            this.background.Create(true);
            Node_Color.SetColor(this.background, 1f, 1f, 1f, 1f);
            this.background.Sequence(new DG.Tweening.Tween[]
            {
                this.background.Delay(0.05f),
                this.background.Color(0.3d, 0.12d, 0.12d, 0.12d, 1d)
            });
            this.amountText.SetData(new int[1] { controller.controllers.mission.GetCurrentMission().values.currency });

            // The panel starts faded out at (0, -200). After 0.4 it fades and moves to (0, 0),
            // then ShowReward runs, then a second Move toward y -400, and then ShowCloseButton
            // runs.
            this.panel.Create(true);
            Node_Color.SetFade(panel, 0d);
            Node_Position.SetPosition(this.panel, 0d, -200d);
            this.panel.Spawn(new DG.Tweening.Tween[]
            {
                this.panel.Sequence(new DG.Tweening.Tween[]
                {
                    this.panel.Delay(0.4f),
                    this.panel.Fade(1d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f)
                }),
                this.panel.Sequence(new DG.Tweening.Tween[]
                {
                    this.panel.Delay(0.4f),
                    this.panel.Move(1d, 0d, 0d, 0d).SetEase(Ease.OutElastic, 0f, 0.6f),
                    this.panel.Finish(this.ShowReward),
                    this.panel.Move(1d, 0d, -400f, 0d).SetEase(Ease.OutElastic, 0f, 0.6f),
                    this.panel.Finish(this.ShowCloseButton)
                })
            });
            return true;
        }

        /// <summary>
        /// State-change callback that sends the controller to NONE with 0 as the second argument.
        /// </summary>
        private void GoToNone() { this.controller.ChangeState(Controller.State.NONE, 0); }

        public override void OnHide()
        {
            base.OnHide();
        }

        /// <summary>
        /// Passes GoToFinish to Hide, so the controller is sent to FINISH as part of hiding.
        /// </summary>
        public virtual void OnClose()
        {
            this.Hide(this.GoToFinish);
        }

        /// <summary>
        /// Same as OnClose, but the Hide callback is GoToMore.
        /// </summary>
        public virtual void __na494e3c414dc4627051727fb()
        {
            this.Hide(new System.Action(this.GoToMore));
        }

        public CurrencyMission()
        {
        }

        private void GoToFinish() { this.controller.ChangeState(Controller.State.FINISH, 0); }

        /// <summary>
        /// Called from a burst sequence's Finish step. Each call spawns one batch of confetti and
        /// credits the mission currency once.
        /// </summary>
        private void SpawnConfettiAndReward()
        {
            // Fifty confetti nodes are created every time this runs. Each one is cleaned up only
            // through its own Finish callback, particle.OnComplete.
            for (int i = 0; i < 50; i++)
            {
                CurrencyMission.Particle particle = new CurrencyMission.Particle();
                // Particles come from the controller's particle pool rather than being
                // instantiated here.
                particle.node = this.controller.elements.particlePool.Create();
                Node_Misc.SetParent(particle.node, this.background, false);
                Node_Color.SetFade(particle.node, 1d);
                Node_Scale.SetScale(particle.node, 0d);
                Node_Rotation.SetRotation(particle.node, 0d, 0d, 0d);
                // Scatters each particle at a random point with x from -400 to 400 and y from -500
                // to 600, at z 0.
                Node_Position.SetPosition(particle.node, Math.Random(-400d, 400d),
                    Math.Random(-500d, 600d), 0d);
                // Each particle starts at scale 0, runs a short delay, scales up, runs another
                // delay, then reaches its Finish step.
                particle.node.Sequence(new DG.Tweening.Tween[]
                {
                    particle.node.Delay(0d,0.1d),
                    particle.node.Scale(0.6d, 1d).SetEase(Ease.OutElastic, 3, 0f),
                    particle.node.Delay(0d,0.2d),
                    particle.node.Finish(particle.OnComplete)
                });
            }

            // Credited only after all 50 particles are spawned. Save follows so the new total is
            // persisted before the sound plays.
            this.controller.counter.OnCurrency(controller.controllers.mission.GetCurrentMission().values.currency);
            this.controller.counter.Save();
            Sound.Play(audio.action, -1d, -1d);
        }

        /// <summary>
        /// Called by the Finish step of the close button's fade-in.
        /// </summary>
        private void EnableClose()
        {
            this.buttons.close.SetInteractions(true);
        }

        private sealed partial class Particle
        {
            /// <summary>
            /// The pooled node this particle animates, set in SpawnConfettiAndReward right after
            /// the particle is created.
            /// </summary>
            internal Node node;
        }
    }
}
