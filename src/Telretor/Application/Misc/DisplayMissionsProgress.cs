/*
 * Drives a mission progress display: it snaps a progress bar to the share of a mission's start
 * value over its complete value, spawns tween sequences that move the bar and then call
 * OnCompleted, and writes start and complete into a text counter. Setup and the other overrides
 * that call base.Setup share one order: base.Setup, the instant bar position, reading current,
 * reached and required, branching on restart to spawn sequences, then countText.SetData. They
 * differ in whether each value comes from GetCurrentMission or from __nbcc3b5f769c7c2df2ed127fd,
 * in the delays, durations, eases and targets they pass, and in the counter array's layout. The
 * remaining overrides, OnDestroy included, only forward to base.OnDestroy. Nothing is cached: each
 * value is fetched again from controller.controllers.mission every time it is read.
 */
using DG.Tweening;
using Telretor.Application.Entities;
using Telretor.Entities;
using UnityEngine;

namespace Telretor.Application.Misc
{
    public partial class DisplayMissionsProgress : Entity
    {
        /// <summary>
        /// countText receives an int array through SetData in each method that calls base.Setup;
        /// the array's length and the index of start and complete differ from method to method.
        /// </summary>
        [Header("DisplayMissionsProgress references")]
        public Text countText;
        public Node completeMark;
        /// <summary>
        /// The bar is written twice per setup: once directly through Node_Progress.SetProgress,
        /// then by the sequences handed to its Spawn.
        /// </summary>
        public Node progressBar;
    }

    public partial class DisplayMissionsProgress // Lifetime
    {
        /// <summary>
        /// Every mission value is read through a fresh GetCurrentMission call, so all reads assume
        /// that call returns the same mission for the whole method.
        /// </summary>
        protected override void Setup()
        {
            base.Setup();

            // The cast to double comes before the division, so the share is fractional and not
            // truncated by integer division. For example, start 3 over complete 10 gives 0.3, where int
            // division would give 0. If complete is zero, double division yields infinity or NaN
            // instead of throwing.
            double progress = (double)controller.controllers.mission.GetCurrentMission().values.start / controller.controllers.mission.GetCurrentMission().values.complete;
            // The bar is placed at the start share at once, before any sequence is spawned.
            Node_Progress.SetProgress(progressBar, progress);
            
            // current takes values.start, not values.current; it is used only as the first
            // argument to OnCompleted.
            double current = controller.controllers.mission.GetCurrentMission().values.start;
            // The reached amount is start plus current. For example, start 3 and current 2 give
            // 5.
            double reached = (controller.controllers.mission.GetCurrentMission().values.start + controller.controllers.mission.GetCurrentMission().values.current);
            // required is both the divisor for the animation target and the third argument to
            // OnCompleted.
            double required = controller.controllers.mission.GetCurrentMission().values.complete;
            
            // When restart is false, the bar animates forward to the reached share. Otherwise it
            // animates back to zero.
            if (!controller.controllers.mission.GetCurrentMission().restart)
            {
                // For example, start 3, current 2 and complete 10 give reached 5 and a target of
                // 0.5, while the bar was placed at 0.3.
                var target = reached / required;
                // The first sequence holds the bar tween with duration argument 1; the second
                // holds only the OnCompleted callback, so the callback's timing rests on its own
                // Delay(0.5), not on the tween. The lambda captures the locals current, reached
                // and required.
                progressBar.Spawn(progressBar.Sequence(progressBar.Delay(0.5), progressBar.Progress(1, target).SetEase(Ease.InOutSine)),
                    progressBar.Sequence(progressBar.Delay(0.5), progressBar.Finish(delegate { OnCompleted(current, reached, required); })));
            }
            else
            {
                // Same two-sequence layout as the forward branch, with target 0 in place of
                // reached / required.
                progressBar.Spawn(progressBar.Sequence(progressBar.Delay(0.5), progressBar.Progress(1, 0).SetEase(Ease.InOutSine)),
                    progressBar.Sequence(progressBar.Delay(0.5), progressBar.Finish(delegate { OnCompleted(current, reached, required); })));
            }
            
            // The counter shows start against complete, the count before current is added. It does not show
            // the reached amount the bar animates toward.
            countText.SetData(new int[] {controller.controllers.mission.GetCurrentMission().values.start, controller.controllers.mission.GetCurrentMission().values.complete});

        }

        /// <summary>
        /// Calls base.OnDestroy, not a base method of its own name.
        /// </summary>
        protected override void __n8a4f67f9dd9dd9136902d1cb()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Calls base.OnDestroy, as the method above does.
        /// </summary>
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
        /// <summary>
        /// Follows Setup's steps, but mixes sources: the bar share divides GetCurrentMission's
        /// start by __nbcc3b5f769c7c2df2ed127fd's complete, while reached and the restart flag come
        /// only from __nbcc3b5f769c7c2df2ed127fd.
        /// </summary>
        protected override void __n33151b2f184eed2e44a0ef83()
        {
            base.Setup();

            double progress = (double)controller.controllers.mission.GetCurrentMission().values.start / controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete;
            Node_Progress.SetProgress(progressBar, progress);
            
            double current = controller.controllers.mission.GetCurrentMission().values.start;
            // Both terms of reached come from __nbcc3b5f769c7c2df2ed127fd, whereas current and
            // required come from GetCurrentMission.
            double reached = (controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.start + controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.current);
            double required = controller.controllers.mission.GetCurrentMission().values.complete;
            
            if (controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().restart == false)
            {
                var target = reached / required;
                // A single sequence holds everything, and Finish comes before the Delay(666) and
                // Progress(599, target) steps, so OnCompleted sits earlier in the sequence than
                // the bar tween.
                progressBar.Spawn(
                    progressBar.Sequence(progressBar.Delay(1196), progressBar.Finish(() =>
                    {
                        OnCompleted(current, reached, required);
                    }),
                    progressBar.Delay(666), progressBar.Progress(599, target).SetEase(Ease.InOutQuad)));
                
            }
            else
            {
                // Three sequences are spawned, the first with no steps. The tween goes to the
                // literal 830, not to a value computed from the mission.
                progressBar.Spawn(
                    progressBar.Sequence(),
                    progressBar.Sequence(progressBar.Delay(84), progressBar.Progress(135, 830).SetEase(Ease.Linear)),
                    progressBar.Sequence(progressBar.Delay(1622), progressBar.Finish(() =>
                        {
                            OnCompleted(current, reached, required);
                        })));
            }
            
            // Four ints are passed: start and complete from __nbcc3b5f769c7c2df2ed127fd, then two
            // zeros.
            countText.SetData(new int[] {controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.start, controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete, 0, 0});
        }

        /// <summary>
        /// Here the initial share, like current, comes wholly from __nbcc3b5f769c7c2df2ed127fd,
        /// while reached, required and the restart flag come from GetCurrentMission.
        /// </summary>
        protected override void __n86dd7fba68b3a9ed9a0f75be()
        {
            base.Setup();

            
            double progress = (double)controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.start / controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete;
            Node_Progress.SetProgress(progressBar, progress);
            
            double current = controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.start;
            double reached = (controller.controllers.mission.GetCurrentMission().values.start + controller.controllers.mission.GetCurrentMission().values.current);
            double required = controller.controllers.mission.GetCurrentMission().values.complete;
            
            if (controller.controllers.mission.GetCurrentMission().restart == false)
            {
                var target = reached / required;
                // The bar tween comes first in its sequence, followed by Delay(141); the callback
                // sequence waits only Delay(424).
                progressBar.Spawn(
                    progressBar.Sequence(progressBar.Progress(1599, target).SetEase(Ease.InSine), progressBar.Delay(141)),
                    progressBar.Sequence(progressBar.Delay(424), progressBar.Finish(() =>
                    {
                        OnCompleted(current, reached, required);
                    })));
                
            }
            else
            {
                // The restart branch tweens to the literal 1831 and spawns an empty sequence
                // between the tween and the callback sequence.
                progressBar.Spawn(
                    progressBar.Sequence(progressBar.Delay(372), progressBar.Progress(73, 1831).SetEase(Ease.Linear)),
                    progressBar.Sequence(),
                    progressBar.Sequence(progressBar.Delay(401), progressBar.Finish(() =>
                    {
                        OnCompleted(current, reached, required);
                    })));
            }
            
            // The array starts with 0, so start sits at index 1 and complete at index 2, unlike
            // Setup, where start is at index 0.
            countText.SetData(new int[] {0, controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.start, controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete });
        }

        /// <summary>
        /// Calls base.OnDestroy only.
        /// </summary>
        protected override void __n45073188560f62bbeb289608()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Calls base.OnDestroy only.
        /// </summary>
        protected override void __nb4e9911b4464ace1e01759c3()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Calls base.OnDestroy only.
        /// </summary>
        protected override void __ncecea731da35d09668bd3aa2()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// reached adds GetCurrentMission's start to __nbcc3b5f769c7c2df2ed127fd's current, and
        /// required comes from the latter; for example, 3 plus 4 over a complete of 10 gives target
        /// 0.7.
        /// </summary>
        protected override void __n756dcfbce9a6c667631ec576()
        {
            base.Setup();

            double progress = (double)controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.start / controller.controllers.mission.GetCurrentMission().values.complete;
            Node_Progress.SetProgress(progressBar, progress);
            
            double current = controller.controllers.mission.GetCurrentMission().values.start;
            double reached = (controller.controllers.mission.GetCurrentMission().values.start + controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.current);
            double required = controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete;
            
            if (controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().restart == false)
            {
                var target = reached / required;
                // The bar tween has no leading delay; the callback sequence chains Delay(302) and
                // Delay(557) before Finish.
                progressBar.Spawn(
                    progressBar.Sequence(progressBar.Progress(494, target).SetEase(Ease.InOutSine)),
                    progressBar.Sequence(progressBar.Delay(302), progressBar.Delay(557), progressBar.Finish(() =>
                    {
                        OnCompleted(current, reached, required);
                    })));
               
            }
            else
            {
                // The restart branch tweens to the literal 1048 with InSine, and an empty sequence
                // sits between the two working ones.
                progressBar.Spawn(
                    progressBar.Sequence(progressBar.Delay(1019), progressBar.Progress(853, 1048).SetEase(Ease.InSine)),
                    progressBar.Sequence(),
                    progressBar.Sequence(progressBar.Delay(1569), progressBar.Finish(() =>
                        {
                            OnCompleted(current, reached, required);
                        })));
            }
            
            // Seven ints are passed: start from __nbcc3b5f769c7c2df2ed127fd, complete from
            // GetCurrentMission, then five zeros.
            countText.SetData(new int[]{controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.start, controller.controllers.mission.GetCurrentMission().values.complete, 0, 0, 0, 0 ,0});
        }

        /// <summary>
        /// Calls base.OnDestroy only.
        /// </summary>
        protected override void __nee564c367977ada2ac04c4c5()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// current comes from __nbcc3b5f769c7c2df2ed127fd's start; reached mixes both sources, as
        /// in __n756dcfbce9a6c667631ec576; required and the restart flag come from
        /// __nbcc3b5f769c7c2df2ed127fd.
        /// </summary>
        protected override void __n5129c1d0097600ac8d11c63a()
        {
            base.Setup();

            double progress = (double)controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.start / controller.controllers.mission.GetCurrentMission().values.complete;
            Node_Progress.SetProgress(progressBar, progress);
            
            double current = controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.start;
            double reached = (controller.controllers.mission.GetCurrentMission().values.start + controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.current);
            double required = controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete;
            
            if (controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().restart == false)
            {
                var target = reached / required;
                // Two delays precede a Linear tween; the callback sequence uses Delay(1894), the
                // same number passed as the tween's first argument.
                progressBar.Spawn(
                    progressBar.Sequence(progressBar.Delay(796), progressBar.Delay(1761), progressBar.Progress(1894, target).SetEase(Ease.Linear)),
                    progressBar.Sequence(progressBar.Delay(1894), progressBar.Finish(() =>
                    {
                        OnCompleted(current, reached, required);
                    })));
            }
            else
            {
                // In the restart branch, Delay(1756) and Delay(213) precede a tween to the literal
                // 1390, while the callback sequence waits only Delay(213).
                progressBar.Spawn(
                    progressBar.Sequence(progressBar.Delay(1756), progressBar.Delay(213), progressBar.Progress(1467, 1390).SetEase(Ease.InOutQuad)),
                    progressBar.Sequence(),
                    progressBar.Sequence(progressBar.Delay(213), progressBar.Finish(() =>
                        {
                            OnCompleted(current, reached, required);
                        })));
            }
            
            // The array leads with 0; start comes from __nbcc3b5f769c7c2df2ed127fd and complete
            // from GetCurrentMission.
            countText.SetData(new int[] {0, controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.start, controller.controllers.mission.GetCurrentMission().values.complete });
        }

        /// <summary>
        /// Calls base.OnDestroy only.
        /// </summary>
        protected override void __nc9a5b4c717b2354291c9e094()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Calls base.OnDestroy only.
        /// </summary>
        protected override void __n8ea8584b56f574f6ca7edc9f()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Calls base.OnDestroy only.
        /// </summary>
        protected override void __n544d83a88b46aa1d4f2a1a0c()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// The bar share divides GetCurrentMission's start by __nbcc3b5f769c7c2df2ed127fd's
        /// complete, yet reached and required both come from GetCurrentMission, and the restart
        /// flag from __nbcc3b5f769c7c2df2ed127fd.
        /// </summary>
        protected override void __n2c7fd240409f1890b7935c83()
        {
            base.Setup();

            double progress = (double)controller.controllers.mission.GetCurrentMission().values.start / controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete;
            Node_Progress.SetProgress(progressBar, progress);
            
            double current = controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.start;
            double reached = (controller.controllers.mission.GetCurrentMission().values.start + controller.controllers.mission.GetCurrentMission().values.current);
            double required = controller.controllers.mission.GetCurrentMission().values.complete;
            
            if (controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().restart == false)
            {
                var target = reached / required;
                // Both sequences open with Delay(1587); the callback sequence adds Delay(691)
                // before Finish.
                progressBar.Spawn(
                    progressBar.Sequence(progressBar.Delay(1587), progressBar.Progress(66, target).SetEase(Ease.InOutSine)),
                    progressBar.Sequence(progressBar.Delay(1587), progressBar.Delay(691), progressBar.Finish(() =>
                    {
                        OnCompleted(current, reached, required);
                    })));
            }
            else
            {
                // The restart branch spawns one outer sequence that nests the tween sequence, so
                // Delay(600) and Finish come after the nested sequence within the same outer
                // sequence.
                progressBar.Spawn(
                    progressBar.Sequence(
                        progressBar.Sequence(progressBar.Delay(1394), progressBar.Progress(1206, 360).SetEase(Ease.Unset)),
                        progressBar.Delay(600), progressBar.Finish(() =>
                    {
                        OnCompleted(current, reached, required);
                    }))
                    );
            }
            
            // Same two-element layout as Setup, with start and complete both from
            // GetCurrentMission.
            countText.SetData(new int[] {controller.controllers.mission.GetCurrentMission().values.start, controller.controllers.mission.GetCurrentMission().values.complete});
        }

        /// <summary>
        /// The bar share and current come from GetCurrentMission, while reached, required and the
        /// restart flag all come from __nbcc3b5f769c7c2df2ed127fd, so the target is computed wholly
        /// from the latter.
        /// </summary>
        protected override void __nfe6decb4eba901d7210acba2()
        {
            base.Setup();

            double progress = (double)controller.controllers.mission.GetCurrentMission().values.start / controller.controllers.mission.GetCurrentMission().values.complete;
            Node_Progress.SetProgress(progressBar, progress);
            
            double current = controller.controllers.mission.GetCurrentMission().values.start;
            double reached = (controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.start + controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.current);
            double required = controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete;
            
            if (controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().restart == false)
            {
                var target = reached / required;
                // The OutQuad tween comes first with a trailing Delay(101); the callback sequence
                // waits two Delay(148) steps.
                progressBar.Spawn(
                    progressBar.Sequence(progressBar.Progress(365, target).SetEase(Ease.OutQuad), progressBar.Delay(101)),
                    progressBar.Sequence(progressBar.Delay(148), progressBar.Delay(148), progressBar.Finish(() =>
                    {
                        OnCompleted(current, reached, required);
                    })));
                
            }
            else
            {
                // The restart tween targets the literal 1287 and is followed by Delay(1501), the
                // same delay that precedes Finish in the callback sequence.
                progressBar.Spawn(
                    progressBar.Sequence(progressBar.Delay(1498), progressBar.Progress(1067, 1287).SetEase(Ease.OutQuad), progressBar.Delay(1501)),
                    progressBar.Sequence(),
                    progressBar.Sequence(progressBar.Delay(1501), progressBar.Finish(() =>
                        {
                            OnCompleted(current, reached, required);
                        })));
            }
            
            // Both counter values come from __nbcc3b5f769c7c2df2ed127fd.
            countText.SetData(new int[] {controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.start, controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete});
        }

        /// <summary>
        /// Calls base.OnDestroy only.
        /// </summary>
        protected override void __nb647ec8bd7d8ddba83d083e9()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Calls base.OnDestroy only.
        /// </summary>
        protected override void __n0e826a9179bff968298df487()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// The bar share and reached come from GetCurrentMission, while current and required come
        /// from __nbcc3b5f769c7c2df2ed127fd, so target mixes the two sources; the restart flag is
        /// read from GetCurrentMission.
        /// </summary>
        protected override void __n0af83cdabab9907043b2d158()
        {
            base.Setup();

            double progress = (double)controller.controllers.mission.GetCurrentMission().values.start / controller.controllers.mission.GetCurrentMission().values.complete;
            Node_Progress.SetProgress(progressBar, progress);
            
            double current = controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.start;
            double reached = (controller.controllers.mission.GetCurrentMission().values.start + controller.controllers.mission.GetCurrentMission().values.current);
            double required = controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete;
            
            if (controller.controllers.mission.GetCurrentMission().restart == false)
            {
                var target = reached / required;
                // An InCubic tween is followed by Delay(1966); the callback sequence chains two
                // Delay(1211) steps.
                progressBar.Spawn(
                    progressBar.Sequence(progressBar.Progress(1494, target).SetEase(Ease.InCubic), progressBar.Delay(1966)),
                    progressBar.Sequence(progressBar.Delay(1211), progressBar.Delay(1211), progressBar.Finish(() =>
                        {
                            OnCompleted(current, reached, required);
                        })));
            }
            else
            {
                // The restart tween targets the literal 607 and ends with Delay(1979), matching
                // the callback sequence's single delay.
                progressBar.Spawn(
                    progressBar.Sequence(progressBar.Delay(968), progressBar.Progress(111, 607).SetEase(Ease.InOutQuad), progressBar.Delay(1979)),
                    progressBar.Sequence(),
                    progressBar.Sequence(progressBar.Delay(1979), progressBar.Finish(() =>
                        {
                            OnCompleted(current, reached, required);
                        })));
            }
            
            // Five ints are passed: start from __nbcc3b5f769c7c2df2ed127fd, complete from
            // GetCurrentMission, then three zeros.
            countText.SetData(new int[] {controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.start, controller.controllers.mission.GetCurrentMission().values.complete, 0, 0, 0});
        }

        /// <summary>
        /// Only the bar's numerator and the restart flag come from __nbcc3b5f769c7c2df2ed127fd;
        /// current, reached and required all come from GetCurrentMission.
        /// </summary>
        protected override void __n818efc8fb18230be2cbe5ed8()
        {
            base.Setup();

            double progress = (double)controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.start / controller.controllers.mission.GetCurrentMission().values.complete;
            Node_Progress.SetProgress(progressBar, progress);
            
            double current = controller.controllers.mission.GetCurrentMission().values.start;
            double reached = (controller.controllers.mission.GetCurrentMission().values.start + controller.controllers.mission.GetCurrentMission().values.current);
            double required = controller.controllers.mission.GetCurrentMission().values.complete;
            
            if (controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().restart == false)
            {
                var target = reached / required;
                // The tween uses Ease.Unset after Delay(948); the callback sequence chains two
                // Delay(1556) steps.
                progressBar.Spawn(
                    progressBar.Sequence(progressBar.Delay(948), progressBar.Progress(562, target).SetEase(Ease.Unset)),
                    progressBar.Sequence(progressBar.Delay(1556), progressBar.Delay(1556), progressBar.Finish(() =>
                        {
                            OnCompleted(current, reached, required);
                        })));
            }
            else
            {
                // The first spawned sequence is empty; the tween targets the literal 1154, and
                // Finish follows Delay(1460) in its own sequence.
                progressBar.Spawn(
                    progressBar.Sequence(),
                    progressBar.Sequence(progressBar.Delay(546), progressBar.Progress(1259, 1154).SetEase(Ease.Linear)),
                    progressBar.Sequence(progressBar.Delay(1460), progressBar.Finish(() =>
                        {
                            OnCompleted(current, reached, required);
                        })));
            }
                            
            // The array leads with 0; start comes from GetCurrentMission and complete from
            // __nbcc3b5f769c7c2df2ed127fd.
            countText.SetData(new int[] {0, controller.controllers.mission.GetCurrentMission().values.start, controller.controllers.mission.__nbcc3b5f769c7c2df2ed127fd().values.complete});

        }
    }
}
