/*
 * Drives one step marker on a promotion track as a button with three looks: upcoming (NORMAL),
 * active (CURRENT) and done (COMPLETE). Setup compares the element's step with the promotion
 * screen's index and hands the result to SetState. SetState clears the previous look through
 * ResetVisuals, records the old state and then draws the new look. Clicking the CURRENT step pays
 * its reward through a currency popup, or on step 7 may offer a random unlock, and then moves to
 * COMPLETE. ShowComplete reads previousState to decide whether to tell the promotion screen, so
 * each setter must save the old state before assigning the new one.
 */
using DG.Tweening;
using Telretor.Entities;
using UnityEngine;

namespace Telretor.Application.Misc
{
    public class DisplayPromotionElement : Button
    {
        [Header("Entity references")]
        public Controller controller;

        [Header("DisplayPromotionElement references")]
        public Text defaultText;
        public Text highlightText;
        public Node panel;
        /// <summary>
        /// Check mark created by ShowComplete on steps 1 to 6 and destroyed by ResetVisuals on
        /// those same steps, so step 7 never uses it.
        /// </summary>
        public Node completeMark;

        [Header("DisplayPromotionElement settings")]
        public int step;
        /// <summary>
        /// Every state setter writes this just before changing state. ShowComplete reads it to tell
        /// a CURRENT-to-COMPLETE move apart from a first setup.
        /// </summary>
        protected State previousState = State.NONE;
        /// <summary>
        /// Stays NONE until a setup method assigns a state; OnClicked acts only when it is CURRENT.
        /// </summary>
        protected State state = State.NONE;
        /// <summary>
        /// SetState draws NORMAL, COMPLETE and CURRENT; for NONE it leaves the element cleared with
        /// no look drawn.
        /// </summary>
        public enum State
        {
            NONE,
            NORMAL,
            COMPLETE,
            CURRENT,
        }
        /// <summary>
        /// Interactive look that TransitionState draws for NORMAL. Steps 0 to 5 share one color,
        /// step 6 has another, and the default text is created.
        /// </summary>
        protected virtual void ShowNormalTinted()
        {
            SetInteractions(true);

            int stepNumber = (step);
            switch (stepNumber - 0)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5: Node_Color.SetColor(this, (400), (1723), (1753), (668)); break;
                case 6: Node_Color.SetColor(this, (403), (26), (604), (1157)); break;
            }

            defaultText.Create(false);
        }
        protected override void __na0d24ceb3719d6aa5c410124()
        {
            base.OnDestroy();
        }
        /// <summary>
        /// Clearing pass used by ChangeState. It stops tweens with true, destroys both texts, and
        /// destroys the mark on steps 1 to 6.
        /// </summary>
        protected virtual void ClearVisuals()
        {
            StopTweens(true);

            defaultText.Destroy(false);
            highlightText.Destroy(true);
            switch (step)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6: completeMark.Destroy(false); break;
            }
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
        /// <summary>
        /// Non-interactive look drawn for NONE by ChangeState, ApplyState and UpdateState's
        /// siblings, and for NORMAL by SwitchState. Steps 1 to 6 share one color and step 7 has its
        /// own.
        /// </summary>
        protected virtual void ShowIdle()
        {
            SetInteractions(false);

            switch (step)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6: Node_Color.SetColor(this, (993), (1786), (794), (900)); break;
                case 7: Node_Color.SetColor(this, (419), (1923), (732), (1162)); break;
            }

            defaultText.Create(false);
        }
        /// <summary>
        /// Uses the same save-then-assign order as SetState but clears with ClearVisuals. NONE maps
        /// to ShowIdle and COMPLETE to ShowPulsing; any other state stays cleared.
        /// </summary>
        protected virtual void ChangeState(State b)
        {
            ClearVisuals();
            previousState = state;
            state = (b);
            switch (state)
            {
                case State.NONE: ShowIdle(); break;
                case State.COMPLETE: ShowPulsing(); break;
            }
        }
        /// <summary>
        /// Clearing pass used by SwitchState and ApplyState. It stops tweens with false and
        /// destroys the mark on steps 0 to 5.
        /// </summary>
        protected virtual void ClearVisualsQuick()
        {
            StopTweens(false);

            defaultText.Destroy(false);
            highlightText.Destroy(true);
            int stepNumber = (step);
            switch (stepNumber - 0)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5: completeMark.Destroy(false); break;
            }
        }
        protected override void __nb647ec8bd7d8ddba83d083e9()
        {
            base.OnDestroy();
        }
        /// <summary>
        /// Interactive look with one color for steps 1 to 6 and another for step 7, followed by the
        /// default text created with true.
        /// </summary>
        protected virtual void ShowHighlighted()
        {
            SetInteractions(true);

            switch (step)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6: Node_Color.SetColor(this, (766), (1987), (306), (1911)); break;
                case 7: Node_Color.SetColor(this, (1942), (1847), (1264), (69)); break;
            }

            defaultText.Create(true);
        }
        /// <summary>
        /// Runs base.Setup and sets the scale, then picks a state from GetPromotionIndex and
        /// GetIndex. The three checks are separate ifs, so with differing indexes more than one
        /// branch can run, and the last one decides.
        /// </summary>
        protected override void __nb77d78971d74bb0ffc1c0bfb()
        {
            base.Setup();
            Node_Scale.SetScale(this, (208));

            if (step == controller.screens.promotion.GetPromotionIndex())
            {
                UpdateState(State.CURRENT);
            }
            if (step < controller.screens.promotion.GetIndex())
            {
                UpdateState(State.NORMAL);
            }
            if (step > controller.screens.promotion.GetIndex())
            {
                ApplyState(State.NORMAL);

            }
        }
        /// <summary>
        /// Clears with ClearVisualsQuick, then draws ShowIdle for NORMAL or ShowComplete for
        /// COMPLETE. Because previousState is saved first, a CURRENT-to-COMPLETE move here also
        /// notifies the screen.
        /// </summary>
        protected virtual void SwitchState(State b)
        {
            ClearVisualsQuick();
            previousState = state;
            state = (b);
            switch (state)
            {
                case State.NORMAL: ShowIdle(); break;
                case State.COMPLETE: ShowComplete(); break;
            }
        }
        /// <summary>
        /// Click handler that acts only in NORMAL state. It takes a value for steps 0 to 6 from its
        /// own table and ends with SetState(CURRENT).
        /// </summary>
        protected override void __n52bedec06bb379560ca45402()
        {
            base.OnClicked();
            int v = (0);
            int b = (step);
            switch (b - 0)
            {
                case 0: v = (60); break;
                case 1: v = (124); break;
                case 2: v = (-74); break;
                case 3: v = (-83); break;
                case 4: v = (121); break;
                case 5: v = (-66); break;
                case 6: v = (39); break;
            }
            State aA = (state);
            switch (aA)
            {
                case State.NORMAL:
                    {
                        switch (step)
                        {
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6: controller.popups.currency.promotion.Show(v); break;
                            case 7:
                                {
                                    controller.screens.promotion.CloseToMenu();
                                    // The random BALL unlock needs all three store counts to be
                                    // above 1. Otherwise v goes to the currency popup, and since
                                    // step 7 has no table entry, v is 0 there.
                                    if (controller.controllers.store.GetCurrencyItemsCount(Item.Type.BALL, true) > (1) && controller.controllers.store.GetItemsCount(Item.Type.BALL) > (1) && controller.controllers.store.GetItemsCount(Item.Type.SKIN) > (1))
                                    {
                                        controller.popups.unlock.random.Show(Item.Type.BALL, () => { }, false);
                                    }
                                    else
                                    {
                                        controller.popups.currency.promotion.Show(v);
                                    }
                                    break;
                                }
                        }
                        SetState(State.CURRENT);

                        break;
                    }
            }
        }
        /// <summary>
        /// Clears with ClearVisualsQuick, then draws ShowIdle for NONE and ShowComplete for
        /// CURRENT; NORMAL and COMPLETE stay cleared.
        /// </summary>
        protected virtual void ApplyState(State newState)
        {
            ClearVisualsQuick();
            previousState = state;
            state = (newState);
            switch (state)
            {
                case State.NONE: ShowIdle(); break;
                case State.CURRENT: ShowComplete(); break;
            }
        }
        /// <summary>
        /// Interactive look with steps 0 to 5 sharing one color and step 6 another, then the
        /// default text.
        /// </summary>
        protected virtual void ShowWarning()
        {
            SetInteractions(true);

            int b = (step);
            switch (b - 0)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5: Node_Color.SetColor(this, (1971), (491), (1481), (83)); break;
                case 6: Node_Color.SetColor(this, (602), (1939), (37), (1173)); break;
            }

            defaultText.Create(false);
        }

        public DisplayPromotionElement() { }
        protected override void __n1374d923600eb698a6365140()
        {
            base.OnDestroy();
        }
        /// <summary>
        /// Undoes every look SetState can draw before the next one is built, so texts, marks and
        /// looping tweens do not stack up across state changes. StopTweens halts the ShowCurrent
        /// loops; the mark is destroyed only on steps 1 to 6 because only those steps create it.
        /// </summary>
        protected virtual void ResetVisuals()
        {
            StopTweens(false);

            defaultText.Destroy(true);
            highlightText.Destroy(true);
            switch (step)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6: completeMark.Destroy(true); break;
            }
        }
        /// <summary>
        /// Runs base.Setup and sets the scale, then makes a TransitionState or ApplyState call
        /// depending on how step compares with GetPromotionIndex and GetIndex. These are separate
        /// ifs, so more than one can fire.
        /// </summary>
        protected override void __n2c33728f466d92fe475bb740()
        {
            base.Setup();
            Node_Scale.SetScale(this, (1233));
            if (step == controller.screens.promotion.GetPromotionIndex())
            {
                TransitionState(State.COMPLETE);
            }

            if (step < controller.screens.promotion.GetIndex())
            {
                ApplyState(State.COMPLETE);
            }

            if (step > controller.screens.promotion.GetPromotionIndex())
            {
                TransitionState(State.NORMAL);
            }
        }
        /// <summary>
        /// Runs base.Setup and sets the scale. It then chooses between TransitionState, ApplyState
        /// and SetState(NONE) by comparing step with GetPromotionIndex and GetIndex in separate
        /// ifs.
        /// </summary>
        protected override void __n33151b2f184eed2e44a0ef83()
        {
            base.Setup();
            Node_Scale.SetScale(this, (1247));
            if (step == controller.screens.promotion.GetPromotionIndex())
            {
                TransitionState(State.CURRENT);
            }

            if (step < controller.screens.promotion.GetPromotionIndex())
            {
                ApplyState(State.NORMAL);

            }

            if (step > controller.screens.promotion.GetIndex())
            {
                SetState(State.NONE);
            }
        }
        /// <summary>
        /// Upcoming-step look. It is not interactive, and it uses the same per-step base colors
        /// that ShowCurrent starts from and returns to: one for steps 1 to 6 and one for step 7.
        /// Any other step gets no color change but still gets the default text.
        /// </summary>
        protected virtual void ShowNormal()
        {
            SetInteractions(false);

            switch (step)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6: Node_Color.SetColor(this, 0.22745098039215686, 0.5529411764705883, 0.7058823529411765, 1); break;
                case 7: Node_Color.SetColor(this, 0.7215686274509804, 0.12549019607843137, 1, 1); break;
            }

            defaultText.Create(true);
        }
        /// <summary>
        /// Clears with ResetVisuals and draws only NORMAL, through ShowNormalTinted; every other
        /// state is left cleared.
        /// </summary>
        protected virtual void TransitionState(State newState)
        {
            ResetVisuals();
            previousState = state;
            state = (newState);
            switch (state)
            {
                case State.NORMAL: ShowNormalTinted(); break;
            }
        }
        /// <summary>
        /// A click pays out only when the element is CURRENT; in NORMAL or COMPLETE nothing happens
        /// beyond base.OnClicked. For example, a click on CURRENT step 3 shows the currency popup
        /// with 250 and then completes the step.
        /// </summary>
        protected override void OnClicked()
        {
            base.OnClicked();
            int reward = 0;
            // This is the reward by step: 50, 100, 250, 500, 800, 1500, 2500. Any other step value
            // keeps reward at 0.
            switch (step)
            {
                case 1: reward = 50; break;
                case 2: reward = 100; break;
                case 3: reward = 250; break;
                case 4: reward = 500; break;
                case 5: reward = 800; break;
                case 6: reward = 1500; break;
                case 7: reward = 2500; break;
            }
            switch (state)
            {
                case State.CURRENT:
                    {
                        switch (step)
                        {
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6: controller.popups.currency.promotion.Show(reward); break;
                            case 7:
                                {
                                    // The promotion screen is closed before either popup is shown
                                    // for the final step.
                                    controller.screens.promotion.OnClose();
                                    // A random skin unlock is offered only when all three store
                                    // counts are above zero. Otherwise step 7 falls back to the
                                    // 2500 currency reward instead.
                                    if (controller.controllers.store.GetCurrencyItemsCount(Item.Type.NONE, false) > 0 && controller.controllers.store.GetItemsCount(Item.Type.SKIN) > 0 && controller.controllers.store.GetItemsCount(Item.Type.BALL) > 0)
                                    {
                                        controller.popups.unlock.random.Show(Item.Type.SKIN, () => { }, false);
                                    }
                                    else
                                    {
                                        controller.popups.currency.promotion.Show(reward);
                                    }
                                    break;
                                }
                        }
                        // State is CURRENT at this point, so SetState stores CURRENT in
                        // previousState. ShowComplete then calls promotion.OnComplete, which links
                        // a paid click to the screen's progress.
                        SetState(State.COMPLETE);

                        break;
                    }
            }
        }
        /// <summary>
        /// Same work as ResetVisuals: tweens are stopped with false, both texts are destroyed with
        /// true, and the mark is destroyed on steps 1 to 6.
        /// </summary>
        protected virtual void ResetAllVisuals()
        {
            StopTweens(false);

            defaultText.Destroy(true);
            highlightText.Destroy(true);
            switch (step)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6: completeMark.Destroy(true); break;
            }
        }
        /// <summary>
        /// Interactive look drawn by ChangeState for COMPLETE. Steps 0 to 5 and step 6 each get a
        /// base color and two parallel sequences, one of scale steps and one of color steps,
        /// followed by the highlight text.
        /// </summary>
        protected virtual void ShowPulsing()
        {
            SetInteractions(true);

            int stepNumber = (step);
            switch (stepNumber - 0)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    Node_Color.SetColor(this, (1356), (364), (640), (1037));
                    Spawn
                    (
                        Sequence
                        (
                            Tweener_Delay.Delay(this, 103),
                            Tweener_Scale.Scale(this, 214, 704).SetEase(Ease.OutSine),
                            Tweener_Scale.Scale(this, 1569, 1582).SetEase(Ease.InQuad),
                            Tweener_Scale.Scale(this, 1644, 508).SetEase(Ease.InOutSine),
                            Tweener_Scale.Scale(this, 980, 1222).SetEase(Ease.OutSine),
                            Tweener_Delay.Delay(this, 1955),
                            Tweener_Misc.Loops(this)
                        ),
                        Sequence
                        (
                            Tweener_Color.Color(this, 228, (965), (1566), (1816), (992)).SetEase(Ease.InOutSine),
                            Tweener_Color.Color(this, 17, (475), (1290), (247), (1551)).SetEase(Ease.InOutQuad),
                            Tweener_Color.Color(this, 504, (194), (1084), (1065), (1330)).SetEase(Ease.OutSine),
                            Tweener_Color.Color(this, 1817, (594), (1907), (1128), (1398)).SetEase(Ease.InOutSine),
                            Tweener_Delay.Delay(this, 1322),
                            Tweener_Misc.Loops(this)
                        )
                    );
                    break;
                case 6:
                    Node_Color.SetColor(this, (1894), (1697), (1628), (933));
                    Spawn
                    (
                        Sequence
                        (
                            Tweener_Delay.Delay(this, 1064),
                            Tweener_Scale.Scale(this, 90, 1711).SetEase(Ease.Linear),
                            Tweener_Scale.Scale(this, 1613, 303).SetEase(Ease.Linear),
                            Tweener_Scale.Scale(this, 1754, 740).SetEase(Ease.OutSine),
                            Tweener_Scale.Scale(this, 1918, 235).SetEase(Ease.InQuad),
                            Tweener_Delay.Delay(this, 1336),
                            Tweener_Misc.Loops(this)
                        ),
                        Sequence
                        (
                            Tweener_Color.Color(this, 1690, (952), (1086), (1200), (536)).SetEase(Ease.InQuad),
                            Tweener_Color.Color(this, 1024, (201), (1808), (1769), (1310)).SetEase(Ease.InSine),
                            Tweener_Color.Color(this, 944, (1899), (359), (709), (596)).SetEase(Ease.Unset),
                            Tweener_Color.Color(this, 1371, (1482), (756), (203), (744)).SetEase(Ease.InSine),
                            Tweener_Delay.Delay(this, 1430),
                            Tweener_Misc.Loops(this)
                        )
                    );
                    break;
            }
            highlightText.Create(true);
        }
        /// <summary>
        /// Non-interactive look drawn by UpdateState for NONE. Steps 0 to 5 share one color, step 6
        /// has another, and the default text is created.
        /// </summary>
        protected virtual void ShowLocked()
        {
            SetInteractions(false);

            int stepNumber = (step);
            switch (stepNumber - 0)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5: Node_Color.SetColor(this, (596), (1415), (1385), (111)); break;
                case 6: Node_Color.SetColor(this, (869), (180), (593), (1652)); break;
            }

            defaultText.Create(true);
        }
        /// <summary>
        /// Runs base.Setup, then exactly one SetState call, because the three comparisons cover
        /// equal, less and greater. For example, when GetIndex returns 3, steps 1 and 2 become
        /// COMPLETE, step 3 becomes CURRENT and steps 4 to 7 become NORMAL.
        /// </summary>
        protected override void Setup()
        {
            base.Setup();
            // Sets the base size of 1, which is also the value the ShowCurrent scale pulse returns
            // to.
            Node_Scale.SetScale(this, 1);
            // On a first setup previousState is NONE, so when an earlier step becomes COMPLETE
            // here, ShowComplete does not call promotion.OnComplete.
            if (step == controller.screens.promotion.GetIndex())
            {
                SetState(State.CURRENT);
            }

            if (step < controller.screens.promotion.GetIndex())
            {
                SetState(State.COMPLETE);
            }

            if (step > controller.screens.promotion.GetIndex())
            {
                SetState(State.NORMAL);
            }
        }
        protected override void __n5b74531c61b74e45418d6061()
        {
            base.OnDestroy();
        }
        /// <summary>
        /// Active look and the only state that pays out on click. Interactions are switched on and
        /// highlightText is created instead of the default text.
        /// </summary>
        protected virtual void ShowCurrent()
        {
            SetInteractions(true);

            switch (step)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                    // Starts from the step's NORMAL color, so the flash below cycles between that
                    // color and 1,1,1,1.
                    Node_Color.SetColor(this, 0.22745098039215686, 0.5529411764705883, 0.7058823529411765, 1);

                    // Spawn runs the two sequences side by side. By the durations passed, the
                    // scale loop is 0.6 + 4 × 0.1 + 0.6 = 1.6 and the color loop is 0.2 + 0.1 +
                    // 0.2 + 0.1 + 1 = 1.6, so the pulse and the flash stay in step. Each pulse
                    // goes 1 → 1.02 → 1 twice.
                    Spawn
                    (
                        Sequence
                        (
                            Tweener_Delay.Delay(this, 0.6),
                            Tweener_Scale.Scale(this, 0.1, 1.02).SetEase(Ease.InOutSine),
                            Tweener_Scale.Scale(this, 0.1, 1).SetEase(Ease.InOutSine),
                            Tweener_Scale.Scale(this, 0.1, 1.02).SetEase(Ease.InOutSine),
                            Tweener_Scale.Scale(this, 0.1, 1).SetEase(Ease.InOutSine),
                            Tweener_Delay.Delay(this, 0.6),
                            Tweener_Misc.Loops(this)
                        ),
                        Sequence
                        (
                            Tweener_Color.Color(this, 0.2, 1, 1, 1, 1).SetEase(Ease.InOutSine),
                            Tweener_Color.Color(this, 0.1, 0.22745098039215686, 0.5529411764705883, 0.7058823529411765, 1).SetEase(Ease.InOutSine),
                            Tweener_Color.Color(this, 0.2, 1, 1, 1, 1).SetEase(Ease.InOutSine),
                            Tweener_Color.Color(this, 0.1, 0.22745098039215686, 0.5529411764705883, 0.7058823529411765, 1).SetEase(Ease.InOutSine),
                            Tweener_Delay.Delay(this, 1),
                            Tweener_Misc.Loops(this)
                        )
                    );

                    break;
                case 7:
                    // Step 7 repeats the same timing with its own base color from ShowNormal.
                    Node_Color.SetColor(this, 0.7215686274509804, 0.12549019607843137, 1, 1);
                    Spawn
                    (
                        Sequence
                        (
                            Tweener_Delay.Delay(this, 0.6),
                            Tweener_Scale.Scale(this, 0.1, 1.02).SetEase(Ease.InOutSine),
                            Tweener_Scale.Scale(this, 0.1, 1).SetEase(Ease.InOutSine),
                            Tweener_Scale.Scale(this, 0.1, 1.02).SetEase(Ease.InOutSine),
                            Tweener_Scale.Scale(this, 0.1, 1).SetEase(Ease.InOutSine),
                            Tweener_Delay.Delay(this, 0.6),
                            Tweener_Misc.Loops(this)
                        ),
                        Sequence
                        (
                            Tweener_Color.Color(this, 0.2, 1, 1, 1, 1).SetEase(Ease.InOutSine),
                            Tweener_Color.Color(this, 0.1, 0.7215686274509804, 0.12549019607843137, 1, 1).SetEase(Ease.InOutSine),
                            Tweener_Color.Color(this, 0.2, 1, 1, 1, 1).SetEase(Ease.InOutSine),
                            Tweener_Color.Color(this, 0.1, 0.7215686274509804, 0.12549019607843137, 1, 1).SetEase(Ease.InOutSine),
                            Tweener_Delay.Delay(this, 1),
                            Tweener_Misc.Loops(this)
                        )
                    );
                    break;
            }

            // Runs for every step, including steps outside 1 to 7, which get no color or tween.
            highlightText.Create(true);
        }
        /// <summary>
        /// The main state entry point, used by Setup and OnClicked. ResetVisuals must run first so
        /// the old look's tweens and texts are gone. previousState must be saved before state is
        /// assigned, because ShowComplete reads it during the switch.
        /// </summary>
        protected virtual void SetState(State newState)
        {
            ResetVisuals();
            previousState = state;
            state = newState;
            switch (state)
            {
                case State.NORMAL: ShowNormal(); break;
                case State.COMPLETE: ShowComplete(); break;
                case State.CURRENT: ShowCurrent(); break;
            }
        }
        /// <summary>
        /// Clears with ResetVisuals, then draws ShowLocked for NONE and ShowComplete for CURRENT;
        /// NORMAL and COMPLETE stay cleared.
        /// </summary>
        protected virtual void UpdateState(State newState)
        {
            ResetVisuals();
            previousState = state;
            state = (newState);
            switch (state)
            {
                case State.NONE: ShowLocked(); break;
                case State.CURRENT: ShowComplete(); break;
            }
        }
        protected override void __nf55045727d78b06524853b73()
        {
            base.OnDestroy();
        }
        /// <summary>
        /// This is the completed look. It is not tappable, it shows a green tint and, on steps 1 to
        /// 6, the check mark.
        /// </summary>
        protected virtual void ShowComplete()
        {
            // A completed step does not take interactions; only the CURRENT look and a few other
            // looks switch them back on.
            SetInteractions(false);

            switch (step)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6: Node_Color.SetColor(this, 0, 0.5686274509803921, 0.37254901960784315, 1); break;
            }
            // Only a move out of CURRENT reports completion, for example after a paid click. A
            // step first set up as COMPLETE, or redrawn from another state, does not call
            // OnComplete.
            switch (previousState)
            {
                case State.CURRENT: controller.screens.promotion.OnComplete(); break;
            }

            // Step 7 gets no tint and no mark in this look, only the default text.
            defaultText.Create(true);
            switch (step)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6: completeMark.Create(true); break;
            }
        }
        /// <summary>
        /// Non-interactive look with a base color and two parallel scale and color sequences for
        /// steps 1 to 6 and for step 7, followed by highlightText created with false.
        /// </summary>
        protected virtual void ShowFlashing()
        {
            SetInteractions(false);

            switch (step)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                    Node_Color.SetColor(this, (1203), (1956), (663), (1396));
                    Spawn
                    (
                        Sequence
                        (
                            Tweener_Delay.Delay(this, 1979),
                            Tweener_Scale.Scale(this, 1909, 397).SetEase(Ease.InQuad),
                            Tweener_Scale.Scale(this, 18, 30).SetEase(Ease.InSine),
                            Tweener_Scale.Scale(this, 912, 337).SetEase(Ease.InOutQuad),
                            Tweener_Scale.Scale(this, 1760, 1084).SetEase(Ease.InOutSine),
                            Tweener_Delay.Delay(this, 988),
                            Tweener_Misc.Loops(this)
                        ),
                        Sequence
                        (
                            Tweener_Color.Color(this, 388, (9), (913), (1086), (653)).SetEase(Ease.OutQuad),
                            Tweener_Color.Color(this, 472, (1451), (1539), (1936), (1026)).SetEase(Ease.InOutQuad),
                            Tweener_Color.Color(this, 2, (800), (1244), (1231), (481)).SetEase(Ease.InQuad),
                            Tweener_Color.Color(this, 757, (1189), (1783), (815), (1947)).SetEase(Ease.InOutQuad),
                            Tweener_Delay.Delay(this, 1452),
                            Tweener_Misc.Loops(this)
                        )
                    );
                    break;
                case 7:
                    Node_Color.SetColor(this, (1805), (1630), (528), (188));
                    Spawn
                    (
                        Sequence
                        (
                            Tweener_Delay.Delay(this, 16),
                            Tweener_Scale.Scale(this, 1299, 1433).SetEase(Ease.Linear),
                            Tweener_Scale.Scale(this, 11, 1461).SetEase(Ease.InSine),
                            Tweener_Scale.Scale(this, 161, 690).SetEase(Ease.InQuad),
                            Tweener_Scale.Scale(this, 955, 1756).SetEase(Ease.Unset),
                            Tweener_Delay.Delay(this, 1481),
                            Tweener_Misc.Loops(this)
                        ),
                        Sequence
                        (
                            Tweener_Color.Color(this, 1179, (456), (221), (239), (503)).SetEase(Ease.InSine),
                            Tweener_Color.Color(this, 1554, (540), (230), (1942), (1069)).SetEase(Ease.InCubic),
                            Tweener_Color.Color(this, 1696, (1801), (1432), (1586), (57)).SetEase(Ease.InSine),
                            Tweener_Color.Color(this, 1196, (169), (1566), (626), (1174)).SetEase(Ease.Linear),
                            Tweener_Delay.Delay(this, 1469),
                            Tweener_Misc.Loops(this)
                        )
                    );
                    break;
            }
            highlightText.Create(false);
        }
    }
}
