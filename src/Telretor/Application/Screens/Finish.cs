/*
 * Runs a timed end-of-run screen. Showing it dims the environment overlay, then builds and
 * animates the score text, missions, close button, rays and a countdown through tweener sequences.
 * When the countdown's progress drains, OnClose fades a curtain in, hides this screen behind it,
 * resets the counter, song time and character, and calls the controller's ChangeState with FINISH.
 * Hiding fades the decorations and close button out and stops the revive sound. After 0.3 seconds
 * it destroys the screen and runs OnHide, which removes the close button and missions.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Telretor.Audio;
using Telretor.Entities;

namespace Telretor.Application.Screens
{
	public class Finish : Screen
	{
        #region variables

        [Header("Revive references")]
	    public Buttons buttons;
	    public Texts texts;
	    public Node rays;
	    public Node countdown;
	    public Misc.DisplayMissions missions;

	    [Header("Revive audio references")] 
	    public Audio sounds;

	    #endregion
        #region methods

	    public override void OnHide()
	    {
	        base.OnHide();
	        
	        // Runs from CustomHide's delayed callback, so the close button has finished its 0.2 s
	        // exit tweens before it is destroyed here.
	        buttons.close.Destroy(true);
	        missions.Destroy(true);
	    }

	    public override void OnShow()
	    {
	        base.OnShow();
	    }
	    
	    public virtual void OnClose()
	    {
	        // The curtain is created and its running tweens stopped before it fades to full
	        // opacity over 0.2 s, so the screen swap happens behind an opaque curtain.
	        controller.environment.curtain.Create(true);
	        controller.environment.curtain.StopTweens(false);
	        controller.environment.curtain.Sequence(Tweener_Color.Fade(controller.environment.curtain, 0.2f, 1),
	            Tweener_Misc.Finish(controller.environment.curtain, () =>
	            {
	                Hide(() =>
	                {
	                    // Once the hide completes, the curtain fades back to 0 over 0.2 s and
	                    // destroys itself when that fade finishes.
	                    controller.environment.curtain.Sequence(Tweener_Color.Fade(controller.environment.curtain, 0.2f, 0),
	                        Tweener_Misc.Finish(controller.environment.curtain, () => controller.environment.curtain.Destroy(true)));
	                    controller.state = Controller.State.GAME;
	                    controller.counter.started = false;
	                    controller.controllers.songs.ResetTimeSong();
	                    controller.character.Destroy(true);
	                    controller.ChangeState(Controller.State.FINISH, 0);
	                });
	            }));
	    }

        #endregion
        #region screen

	    public override bool CustomHide()
	    {
	        //texts
	        texts.decoration.StopTweens(false);
	        texts.decoration.Sequence(Tweener_Color.Fade(texts.decoration, 0.2f, 0));
	        
	        //decorators
	        rays.StopTweens(false);
	        rays.Sequence(Tweener_Color.Fade(rays, 0.2f, 0));
	        countdown.StopTweens(false);
	        countdown.Sequence(Tweener_Color.Fade(countdown, 0.2f, 0));

	        //buttons
	        buttons.close.SetInteractions(false);
	        buttons.close.StopTweens(false);
	        // Spawn runs two sequences together: over 0.2 s the button moves down 100 units and
	        // fades to 0, both with InElastic easing.
	        buttons.close.Spawn(
	            buttons.close.Sequence(
	                Tweener_Delay.Delay(buttons.close, 0),
	                Tweener_Move.MoveBy(buttons.close, 0.2f, 0, -100).SetEase(Ease.InElastic, 0, 0.6f)),
	            buttons.close.Sequence(
	                Tweener_Delay.Delay(buttons.close, 0),
	                Tweener_Color.Fade(buttons.close, 0.2f, 0).SetEase(Ease.InElastic, 0, 0.6f)));
	        
	        Sound.Stop(sounds.revive);

	        // The 0.3 s delay outlasts the 0.2 s fades above, so they finish before the screen is
	        // destroyed.
	        this.Sequence(Tweener_Delay.Delay(this, 0.3f),
	            Tweener_Misc.Finish(this, () =>
	            {
	                Destroy(true);
	                OnHide();
	            }));

	        return true;
	    }

	    public override bool CustomShow()
	    {
	        // Dims the game behind the screen by fading the overlay to 0.8 over 0.25 s.
	        controller.environment.overlay.Sequence(Tweener_Color.Fade(controller.environment.overlay, 0.25f, 0.8f));
	        
	        Create(true);
	        OnShow();

	        //text
	        {
	            texts.score.Create(true);
	            texts.score.SetData(controller.counter.data.score.current);
	            texts.score.SetFade(1);
	            // Starting at y -300, the MoveBy of -100 over 0.6 s leaves the score at y -400.
	            texts.score.SetPosition(0, -300);
	            texts.score.Spawn(
	                texts.score.Sequence(
	                    Tweener_Delay.Delay(texts.score, 0),
	                    Tweener_Move.MoveBy(texts.score, 0.6f, 0, -100).SetEase(Ease.OutElastic, 0, 0.6f)));
	            
	            texts.decoration.Create(true);
	            texts.decoration.SetFade(1);
	            // Starts at scale 0 and grows to 1 after a 0.7 s delay, which is after the score's
	            // 0.6 s move has finished.
	            texts.decoration.SetScale(0);
	            texts.decoration.Spawn(
	                texts.decoration.Sequence(
	                    Tweener_Delay.Delay(texts.decoration, 0.7f),
	                    Tweener_Scale.Scale(texts.decoration, 0.6f, 1).SetEase(Ease.OutElastic, 0, 0.6f)));
	        }
	        
	        missions.Create(true);

	        //buttons
	        {
	            buttons.close.Create(true);
	            buttons.close.SetFade(0);
	            buttons.close.SetPosition(0, 400);
	            // Interactions stay off until the fade ends at 0.5 + 0.6 = 1.1 s, so the button
	            // can't be pressed while it is still fading in.
	            buttons.close.SetInteractions(false);
	            buttons.close.Spawn(
	                buttons.close.Sequence(
	                    Tweener_Delay.Delay(buttons.close, 0.5f),
	                    Tweener_Color.Fade(buttons.close, 0.6f, 1).SetEase(Ease.OutElastic, 0, 0.6f),
	                    Tweener_Misc.Finish(buttons.close, () => buttons.close.SetInteractions(true))
	                ));
	        }
	        
	        //decorators
	        {
	            rays.Create(true);
	            rays.SetFade(0);
	            rays.SetRotation(0);
	            // Two sequences run together: a fade to 0.3 opacity after 0.5 s, and a one-second
	            // rotate-by looped with LoopType.Incremental so each loop continues from the last
	            // angle.
	            rays.Spawn(
	                rays.Sequence(
	                    Tweener_Delay.Delay(rays, 0.5f),
	                    Tweener_Color.Fade(rays, 0.6f, 0.3f).SetEase(Ease.OutElastic, 0, 0.6f)),
	                rays.Sequence(
	                    Tweener_Rotate.RotateBy(rays, 1, 0, 0, 10),
	                    Tweener_Misc.Loops(rays, LoopType.Incremental)));

	            countdown.Create(true);
	            countdown.SetFade(0);
	            // Progress starts full. After the 0.6 s fade-in it drains to 0 over 4 s, so
	            // OnClose fires about 4.6 s after show.
	            countdown.SetProgress(1);
	            countdown.Spawn(
	                countdown.Sequence(
	                    Tweener_Color.Fade(countdown, 0.6f, 1).SetEase(Ease.OutElastic, 0, 0.6f),
	                    Tweener_Progress.Progress(countdown, 4, 0),
	                    Tweener_Misc.Finish(countdown, () =>
	                    {
	                        OnClose();
	                    })
	                ));
	        }
	        return true;
	    }

        #endregion
        #region structs

        /// <summary>
        /// Serializable lets Unity show these grouped references as nested fields in the inspector.
        /// </summary>
        [Serializable] public struct Buttons
	    {
	        public Button close;
	    }

	    [Serializable] public struct Texts
	    {
	        public Text score;
	        public Text decoration;
	    }

	    [Serializable] public struct Audio
	    {
		    public AudioSource revive;
	    }

        #endregion
	}
}
