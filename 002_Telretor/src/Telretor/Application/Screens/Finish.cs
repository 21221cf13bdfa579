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
	    public Buttons bfd;
	    public Texts bfe;
	    public Node bff;
	    public Node bfg;
	    public Misc.DisplayMissions missions;

	    [Header("Revive audio references")] 
	    public Audio bfh;

	    #endregion
        #region methods

	    public override void OnHide()
	    {
	        base.OnHide();
	        
	        bfd.close.Destroy(true);
	        missions.Destroy(true);
	    }

	    public override void OnShow()
	    {
	        base.OnShow();
	    }
	    
	    public virtual void OnClose()
	    {
	        // The overlay fades to opaque over 0.2 seconds before the hide, so the state and song
	        // reset below happen while the screen is covered.
	        bmo.il.so.Create(true);
	        bmo.il.so.StopTweens(false);
	        bmo.il.so.Sequence(Tweener_Color.Fade(bmo.il.so, 0.2f, 1),
	            Tweener_Misc.Finish(bmo.il.so, () =>
	            {
	                Hide(() =>
	                {
	                    // The overlay fades back out and is destroyed only after the hide has
	                    // finished.
	                    bmo.il.so.Sequence(Tweener_Color.Fade(bmo.il.so, 0.2f, 0),
	                        Tweener_Misc.Finish(bmo.il.so, () => bmo.il.so.Destroy(true)));
	                    bmo.ir = Controller.e.GAME;
	                    bmo.ij.ld = false;
	                    bmo.ig.songs.ResetTimeSong();
	                    bmo.ih.Destroy(true);
	                    // The GAME state is set first, then the FINISH state is entered with a
	                    // delay of 0.
	                    bmo.ChangeState(Controller.e.FINISH, 0);
	                });
	            }));
	    }

        #endregion
        #region screen

	    public override bool CustomHide()
	    {
	        //texts
	        bfe.decoration.StopTweens(false);
	        bfe.decoration.Sequence(Tweener_Color.Fade(bfe.decoration, 0.2f, 0));
	        
	        //decorators
	        bff.StopTweens(false);
	        bff.Sequence(Tweener_Color.Fade(bff, 0.2f, 0));
	        bfg.StopTweens(false);
	        bfg.Sequence(Tweener_Color.Fade(bfg, 0.2f, 0));

	        //buttons
	        bfd.close.SetInteractions(false);
	        bfd.close.StopTweens(false);
	        bfd.close.Spawn(
	            bfd.close.Sequence(
	                Tweener_Delay.Delay(bfd.close, 0),
	                Tweener_Move.MoveBy(bfd.close, 0.2f, 0, -100).SetEase(Ease.InElastic, 0, 0.6f)),
	            bfd.close.Sequence(
	                Tweener_Delay.Delay(bfd.close, 0),
	                Tweener_Color.Fade(bfd.close, 0.2f, 0).SetEase(Ease.InElastic, 0, 0.6f)));
	        
	        // The revive sound is stopped on every hide, whichever path started it.
	        Sound.Stop(bfh.revive);

	        // The 0.3 second wait outlasts the 0.2 second fade-outs above, so the screen is
	        // destroyed only after they finish.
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
	        bmo.il.sn.Sequence(Tweener_Color.Fade(bmo.il.sn, 0.25f, 0.8f));
	        
	        Create(true);
	        OnShow();

	        //text
	        {
	            bfe.score.Create(true);
	            bfe.score.SetData(bmo.ij.lb.lp.lk);
	            bfe.score.SetFade(1);
	            // The score starts at y -300 and moves by -100, so it rests at y -400.
	            bfe.score.SetPosition(0, -300);
	            bfe.score.Spawn(
	                bfe.score.Sequence(
	                    Tweener_Delay.Delay(bfe.score, 0),
	                    Tweener_Move.MoveBy(bfe.score, 0.6f, 0, -100).SetEase(Ease.OutElastic, 0, 0.6f)));
	            
	            bfe.decoration.Create(true);
	            bfe.decoration.SetFade(1);
	            // The decoration grows from scale 0 to 1, starting after 0.7 seconds so it lands
	            // after the score.
	            bfe.decoration.SetScale(0);
	            bfe.decoration.Spawn(
	                bfe.decoration.Sequence(
	                    Tweener_Delay.Delay(bfe.decoration, 0.7f),
	                    Tweener_Scale.Scale(bfe.decoration, 0.6f, 1).SetEase(Ease.OutElastic, 0, 0.6f)));
	        }
	        
	        missions.Create(true);

	        //buttons
	        {
	            bfd.close.Create(true);
	            bfd.close.SetFade(0);
	            bfd.close.SetPosition(0, 400);
	            // Input stays off until the fade-in completes, after 0.5 + 0.6 = 1.1 seconds.
	            bfd.close.SetInteractions(false);
	            bfd.close.Spawn(
	                bfd.close.Sequence(
	                    Tweener_Delay.Delay(bfd.close, 0.5f),
	                    Tweener_Color.Fade(bfd.close, 0.6f, 1).SetEase(Ease.OutElastic, 0, 0.6f),
	                    Tweener_Misc.Finish(bfd.close, () => bfd.close.SetInteractions(true))
	                ));
	        }
	        
	        //decorators
	        {
	            bff.Create(true);
	            bff.SetFade(0);
	            bff.SetRotation(0);
	            bff.Spawn(
	                bff.Sequence(
	                    Tweener_Delay.Delay(bff, 0.5f),
	                    Tweener_Color.Fade(bff, 0.6f, 0.3f).SetEase(Ease.OutElastic, 0, 0.6f)),
	                bff.Sequence(
	                    Tweener_Rotate.RotateBy(bff, 1, 0, 0, 10),
	                    Tweener_Misc.Loops(bff, LoopType.Incremental)));

	            bfg.Create(true);
	            bfg.SetFade(0);
	            // The bar starts full and drains from 1 to 0 over 4 seconds, once its 0.6 second
	            // fade-in ends.
	            bfg.SetProgress(1);
	            bfg.Spawn(
	                bfg.Sequence(
	                    Tweener_Color.Fade(bfg, 0.6f, 1).SetEase(Ease.OutElastic, 0, 0.6f),
	                    Tweener_Progress.Progress(bfg, 4, 0),
	                    Tweener_Misc.Finish(bfg, () =>
	                    {
	                        // The countdown runs out here, so the screen closes itself when no
	                        // other action ends it first.
	                        OnClose();
	                    })
	                ));
	        }
	        return true;
	    }

        #endregion
        #region structs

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
