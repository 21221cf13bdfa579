using DG.Tweening;
using Telretor.Application.Entities;
using Telretor.Entities;
using UnityEngine;

namespace Telretor.Application.Misc
{
    public partial class DisplayMissionsProgress : Entity
    {
        [HeaderAttribute("DisplayMissionsProgress references")]
        public Text zn;
        public Node zo;
        public Node zp;
    }

    public partial class DisplayMissionsProgress // Lifetime
    {
        protected override void __n7d6209bf69cac27641d58d59()
        {
            base.__n7d6209bf69cac27641d58d59();

            // The cast to double comes before the division, so the share is fractional and not
            // truncated by integer division. For example, start 3 over complete 10 gives 0.3, where int
            // division would give 0. If complete is zero, double division yields infinity or NaN
            // instead of throwing.
            double progress = (double)qk.ig.mission.GetCurrentMission().values.start / qk.ig.mission.GetCurrentMission().values.complete;
            // The bar is set to the current share right away, so the animation starts from the
            // amount already shown and not from empty.
            Node_Progress.SetProgress(zp, progress);
            
            // These three values are copied into locals before the sequences are built. The
            // OnCompleted callbacks capture these locals, so they report the numbers as they were
            // when the animation began.
            double current = qk.ig.mission.GetCurrentMission().values.start;
            // The reached amount is start plus current. For example, start 3 and current 2 give
            // 5.
            double reached = (qk.ig.mission.GetCurrentMission().values.start + qk.ig.mission.GetCurrentMission().values.current);
            double required = qk.ig.mission.GetCurrentMission().values.complete;
            
            // When restart is false, the bar animates forward to the reached share. Otherwise it
            // animates back to zero.
            if (qk.ig.mission.GetCurrentMission().restart == false)
            {
                // This is the end share for the forward animation. With reached 5 and required 10,
                // the target is 0.5. It is not clamped, so a reached amount above required gives a
                // target above 1.
                var target = reached / required;
                // The first sequence moves the bar after a half-unit delay. The second sequence
                // fires OnCompleted after the same delay. The callback is not chained after the
                // progress step.
                zp.Spawn(zp.Sequence(zp.Delay(0.5), zp.Progress(1, target).SetEase(Ease.InOutSine)),
                    zp.Sequence(zp.Delay(0.5), zp.Finish(delegate { OnCompleted(current, reached, required); })));
            }
            else
            {
                // The bar returns to zero with the same easing and delay as the forward case.
                // OnCompleted still gets the same current, reached and required values.
                zp.Spawn(zp.Sequence(zp.Delay(0.5), zp.Progress(1, 0).SetEase(Ease.InOutSine)),
                    zp.Sequence(zp.Delay(0.5), zp.Finish(delegate { OnCompleted(current, reached, required); })));
            }
            
            // The counter shows start against complete, the count before current is added. It does not show
            // the reached amount the bar animates toward.
            zn.SetData(new int[] {qk.ig.mission.GetCurrentMission().values.start, qk.ig.mission.GetCurrentMission().values.complete});

        }

        protected override void __n8a4f67f9dd9dd9136902d1cb()
        {
            base.OnDestroy();
        }

        protected override void __nc4a3dbd36c98260905e4d036()
        {
            base.OnDestroy();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }


    }

    public partial class DisplayMissionsProgress // Animation
    {
        protected override void __n33151b2f184eed2e44a0ef83()
        {
            // This reuses the setup of the base lifetime method before building its own sequences.
            base.__n7d6209bf69cac27641d58d59();

            // The numerator comes from GetCurrentMission and the denominator from the other
            // mission accessor. The share is only meaningful while both refer to the same goal.
            double progress = (double)qk.ig.mission.GetCurrentMission().values.start / qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete;
            Node_Progress.SetProgress(zp, progress);
            
            double current = qk.ig.mission.GetCurrentMission().values.start;
            // The reached amount here is read from the other accessor, while current and required
            // come from GetCurrentMission.
            double reached = (qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.start + qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.current);
            double required = qk.ig.mission.GetCurrentMission().values.complete;
            
            if (qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().restart == false)
            {
                var target = reached / required;
                // Everything is in a single sequence. OnCompleted runs after the first delay,
                // before the second delay and the progress step. The callback therefore comes
                // before the bar has moved.
                zp.Spawn(
                    zp.Sequence(zp.Delay(1196), zp.Finish(() =>
                    {
                        OnCompleted(current, reached, required);
                    }),
                    zp.Delay(666), zp.Progress(599, target).SetEase(Ease.InOutQuad)));
                
            }
            else
            {
                // The first sequence passed here is empty. The progress step and the completion
                // callback run in separate sequences with their own delays.
                zp.Spawn(
                    zp.Sequence(),
                    zp.Sequence(zp.Delay(84), zp.Progress(135, 830).SetEase(Ease.Linear)),
                    zp.Sequence(zp.Delay(1622), zp.Finish(() =>
                        {
                            OnCompleted(current, reached, required);
                        })));
            }
            
            // The array has four entries. Only the first two carry counts, and the last two are
            // always zero.
            zn.SetData(new int[] {qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.start, qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete, 0, 0});
        }

        protected override void __n86dd7fba68b3a9ed9a0f75be()
        {
            base.__n7d6209bf69cac27641d58d59();

            
            // Progress, current and the counter here all read from the other accessor, while
            // reached and required read from GetCurrentMission.
            double progress = (double)qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.start / qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete;
            Node_Progress.SetProgress(zp, progress);
            
            double current = qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.start;
            double reached = (qk.ig.mission.GetCurrentMission().values.start + qk.ig.mission.GetCurrentMission().values.current);
            double required = qk.ig.mission.GetCurrentMission().values.complete;
            
            if (qk.ig.mission.GetCurrentMission().restart == false)
            {
                var target = reached / required;
                // The progress step runs first and takes 1599 units. The callback sequence waits
                // only 424, so OnCompleted fires while the bar is still moving.
                zp.Spawn(
                    zp.Sequence(zp.Progress(1599, target).SetEase(Ease.InSine), zp.Delay(141)),
                    zp.Sequence(zp.Delay(424), zp.Finish(() =>
                    {
                        OnCompleted(current, reached, required);
                    })));
                
            }
            else
            {
                zp.Spawn(
                    zp.Sequence(zp.Delay(372), zp.Progress(73, 1831).SetEase(Ease.Linear)),
                    zp.Sequence(),
                    zp.Sequence(zp.Delay(401), zp.Finish(() =>
                    {
                        OnCompleted(current, reached, required);
                    })));
            }
            
            // A zero comes first here. The count and goal are at positions one and two, not zero
            // and one.
            zn.SetData(new int[] {0, qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.start, qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete });
        }

        protected override void __n45073188560f62bbeb289608()
        {
            base.OnDestroy();
        }

        protected override void __nb4e9911b4464ace1e01759c3()
        {
            base.OnDestroy();
        }

        protected override void __ncecea731da35d09668bd3aa2()
        {
            base.OnDestroy();
        }

        protected override void __n756dcfbce9a6c667631ec576()
        {
            base.__n7d6209bf69cac27641d58d59();

            double progress = (double)qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.start / qk.ig.mission.GetCurrentMission().values.complete;
            Node_Progress.SetProgress(zp, progress);
            
            double current = qk.ig.mission.GetCurrentMission().values.start;
            double reached = (qk.ig.mission.GetCurrentMission().values.start + qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.current);
            double required = qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete;
            
            if (qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().restart == false)
            {
                var target = reached / required;
                // The two delays chained in the callback sequence add up to 859, which is longer
                // than the 494 the progress step takes.
                zp.Spawn(
                    zp.Sequence(zp.Progress(494, target).SetEase(Ease.InOutSine)),
                    zp.Sequence(zp.Delay(302), zp.Delay(557), zp.Finish(() =>
                    {
                        OnCompleted(current, reached, required);
                    })));
               
            }
            else
            {
                zp.Spawn(
                    zp.Sequence(zp.Delay(1019), zp.Progress(853, 1048).SetEase(Ease.InSine)),
                    zp.Sequence(),
                    zp.Sequence(zp.Delay(1569), zp.Finish(() =>
                        {
                            OnCompleted(current, reached, required);
                        })));
            }
            
            // Only the first two of the seven entries carry values. The remaining five are always
            // zero.
            zn.SetData(new int[]{qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.start, qk.ig.mission.GetCurrentMission().values.complete, 0, 0, 0, 0 ,0});
        }

        protected override void __nee564c367977ada2ac04c4c5()
        {
            base.OnDestroy();
        }

        protected override void __n5129c1d0097600ac8d11c63a()
        {
            base.__n7d6209bf69cac27641d58d59();

            double progress = (double)qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.start / qk.ig.mission.GetCurrentMission().values.complete;
            Node_Progress.SetProgress(zp, progress);
            
            double current = qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.start;
            double reached = (qk.ig.mission.GetCurrentMission().values.start + qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.current);
            double required = qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete;
            
            if (qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().restart == false)
            {
                var target = reached / required;
                // The bar waits 796 plus 1761, which is 2557, before moving. The callback fires at
                // 1894, before the bar starts.
                zp.Spawn(
                    zp.Sequence(zp.Delay(796), zp.Delay(1761), zp.Progress(1894, target).SetEase(Ease.Linear)),
                    zp.Sequence(zp.Delay(1894), zp.Finish(() =>
                    {
                        OnCompleted(current, reached, required);
                    })));
            }
            else
            {
                zp.Spawn(
                    zp.Sequence(zp.Delay(1756), zp.Delay(213), zp.Progress(1467, 1390).SetEase(Ease.InOutQuad)),
                    zp.Sequence(),
                    zp.Sequence(zp.Delay(213), zp.Finish(() =>
                        {
                            OnCompleted(current, reached, required);
                        })));
            }
            
            zn.SetData(new int[] {0, qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.start, qk.ig.mission.GetCurrentMission().values.complete });
        }

        protected override void __nc9a5b4c717b2354291c9e094()
        {
            base.OnDestroy();
        }

        protected override void __n8ea8584b56f574f6ca7edc9f()
        {
            base.OnDestroy();
        }

        protected override void __n544d83a88b46aa1d4f2a1a0c()
        {
            base.OnDestroy();
        }

        protected override void __n2c7fd240409f1890b7935c83()
        {
            base.__n7d6209bf69cac27641d58d59();

            double progress = (double)qk.ig.mission.GetCurrentMission().values.start / qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete;
            Node_Progress.SetProgress(zp, progress);
            
            double current = qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.start;
            double reached = (qk.ig.mission.GetCurrentMission().values.start + qk.ig.mission.GetCurrentMission().values.current);
            double required = qk.ig.mission.GetCurrentMission().values.complete;
            
            if (qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().restart == false)
            {
                var target = reached / required;
                // Both sequences share the first delay of 1587. The progress step then takes 66,
                // and the callback waits another 691, so OnCompleted comes after the bar has
                // finished.
                zp.Spawn(
                    zp.Sequence(zp.Delay(1587), zp.Progress(66, target).SetEase(Ease.InOutSine)),
                    zp.Sequence(zp.Delay(1587), zp.Delay(691), zp.Finish(() =>
                    {
                        OnCompleted(current, reached, required);
                    })));
            }
            else
            {
                // Here the callback is placed in the same outer sequence, after a nested progress
                // sequence and a further 600 delay. It therefore fires only after the bar has
                // stopped.
                zp.Spawn(
                    zp.Sequence(
                        zp.Sequence(zp.Delay(1394), zp.Progress(1206, 360).SetEase(Ease.Unset)),
                        zp.Delay(600), zp.Finish(() =>
                    {
                        OnCompleted(current, reached, required);
                    }))
                    );
            }
            
            zn.SetData(new int[] {qk.ig.mission.GetCurrentMission().values.start, qk.ig.mission.GetCurrentMission().values.complete});
        }

        protected override void __nfe6decb4eba901d7210acba2()
        {
            base.__n7d6209bf69cac27641d58d59();

            double progress = (double)qk.ig.mission.GetCurrentMission().values.start / qk.ig.mission.GetCurrentMission().values.complete;
            Node_Progress.SetProgress(zp, progress);
            
            double current = qk.ig.mission.GetCurrentMission().values.start;
            double reached = (qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.start + qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.current);
            double required = qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete;
            
            if (qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().restart == false)
            {
                var target = reached / required;
                // The callback sequence waits two delays of 148, for 296 in all, while the
                // progress step alone takes 365.
                zp.Spawn(
                    zp.Sequence(zp.Progress(365, target).SetEase(Ease.OutQuad), zp.Delay(101)),
                    zp.Sequence(zp.Delay(148), zp.Delay(148), zp.Finish(() =>
                    {
                        OnCompleted(current, reached, required);
                    })));
                
            }
            else
            {
                zp.Spawn(
                    zp.Sequence(zp.Delay(1498), zp.Progress(1067, 1287).SetEase(Ease.OutQuad), zp.Delay(1501)),
                    zp.Sequence(),
                    zp.Sequence(zp.Delay(1501), zp.Finish(() =>
                        {
                            OnCompleted(current, reached, required);
                        })));
            }
            
            zn.SetData(new int[] {qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.start, qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete});
        }

        protected override void __nb647ec8bd7d8ddba83d083e9()
        {
            base.OnDestroy();
        }

        protected override void __n0e826a9179bff968298df487()
        {
            base.OnDestroy();
        }

        protected override void __n0af83cdabab9907043b2d158()
        {
            base.__n7d6209bf69cac27641d58d59();

            double progress = (double)qk.ig.mission.GetCurrentMission().values.start / qk.ig.mission.GetCurrentMission().values.complete;
            Node_Progress.SetProgress(zp, progress);
            
            double current = qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.start;
            double reached = (qk.ig.mission.GetCurrentMission().values.start + qk.ig.mission.GetCurrentMission().values.current);
            double required = qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete;
            
            if (qk.ig.mission.GetCurrentMission().restart == false)
            {
                var target = reached / required;
                // The callback waits two delays of 1211, for 2422 in all. The progress step with
                // its trailing delay lasts 1494 plus 1966.
                zp.Spawn(
                    zp.Sequence(zp.Progress(1494, target).SetEase(Ease.InCubic), zp.Delay(1966)),
                    zp.Sequence(zp.Delay(1211), zp.Delay(1211), zp.Finish(() =>
                        {
                            OnCompleted(current, reached, required);
                        })));
            }
            else
            {
                zp.Spawn(
                    zp.Sequence(zp.Delay(968), zp.Progress(111, 607).SetEase(Ease.InOutQuad), zp.Delay(1979)),
                    zp.Sequence(),
                    zp.Sequence(zp.Delay(1979), zp.Finish(() =>
                        {
                            OnCompleted(current, reached, required);
                        })));
            }
            
            // This array has five entries, and the last three are always zero.
            zn.SetData(new int[] {qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.start, qk.ig.mission.GetCurrentMission().values.complete, 0, 0, 0});
        }

        protected override void __n818efc8fb18230be2cbe5ed8()
        {
            base.__n7d6209bf69cac27641d58d59();

            double progress = (double)qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.start / qk.ig.mission.GetCurrentMission().values.complete;
            Node_Progress.SetProgress(zp, progress);
            
            double current = qk.ig.mission.GetCurrentMission().values.start;
            double reached = (qk.ig.mission.GetCurrentMission().values.start + qk.ig.mission.GetCurrentMission().values.current);
            double required = qk.ig.mission.GetCurrentMission().values.complete;
            
            if (qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().restart == false)
            {
                var target = reached / required;
                zp.Spawn(
                    zp.Sequence(zp.Delay(948), zp.Progress(562, target).SetEase(Ease.Unset)),
                    zp.Sequence(zp.Delay(1556), zp.Delay(1556), zp.Finish(() =>
                        {
                            OnCompleted(current, reached, required);
                        })));
            }
            else
            {
                zp.Spawn(
                    zp.Sequence(),
                    zp.Sequence(zp.Delay(546), zp.Progress(1259, 1154).SetEase(Ease.Linear)),
                    zp.Sequence(zp.Delay(1460), zp.Finish(() =>
                        {
                            OnCompleted(current, reached, required);
                        })));
            }
                            
            // The count comes from GetCurrentMission and the goal from the other accessor. A
            // leading zero shifts both by one position.
            zn.SetData(new int[] {0, qk.ig.mission.GetCurrentMission().values.start, qk.ig.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete});

        }
    }
}
