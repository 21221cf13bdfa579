using Telretor.Entities;
using UnityEngine;

namespace Telretor.Application.Misc.Buttons
{
    #pragma warning disable 108,114
    /// <summary>
    /// Shows the left wheel when the stored time has passed and the right wheel otherwise, and
    /// rechecks every frame.
    /// </summary>
    public class Wheel : Button
    {
        #region protected enum WHEEL_STATE { NONE = 0, ENABLE, DISABLE };

        /// <summary>
        /// The different states of the wheel of the Play button.
        /// </summary>
        protected enum WHEEL_STATE { NONE = 0, ENABLE = 1, DISABLE = 2 };
		#endregion

		#region /*** Objects ***/
		/// <summary>
		/// These hide the Unity messages of the same names, which the engine calls on enable and
		/// disable of the component; each creates its wheel only in its own state.
		/// </summary>
		[Header("Entity references")]

		// <summary>
		// The controller of the play view.
		// </summary>
		public Controller controller;

		[Header("Wheel references")]

		public Node leftWheel;

		public Node rightWheel;

		#endregion
		#region /*** Attributes ***/

		/// <summary>
		// The current state of the wheel.
        /// </summary>
		protected WHEEL_STATE wheelState;

        #endregion

        #region /*** Methods ***/

        /// <summary>
        /// Show the disabled wheel.
        /// </summary>
        protected virtual void OnDisable()
        {
            // Create the wheels.
            if (wheelState == WHEEL_STATE.DISABLE) rightWheel.Create(true);
        }

        /// <summary>
        /// Show the enabled wheel.
        /// </summary>
        protected virtual void OnEnable()
        {
            // Create the wheels.
            if (wheelState == WHEEL_STATE.ENABLE) leftWheel.Create(true);
        }

        /// <summary>
        /// Hide the wheels.
        /// </summary>
        protected virtual void HideWheels()
        {
            // Both wheels are destroyed before one is created, so at most one shows after a state
            // change.
            leftWheel.Destroy(true);
            rightWheel.Destroy(true);
        }

        /// <summary>
        /// Disable the button if its time has not come.
        /// </summary>
        protected virtual void CheckDisable()
        {
            // If time is not to come for, ...
            if (Storage.GetInt("wheel.time") - Times.Now() > 0)
            {
                // ... disable the button.
                ChangeState(WHEEL_STATE.DISABLE);
            }
        }

        /// <summary>
        /// Enable the button if its time has come.
        /// </summary>
        protected virtual void CheckEnable()
        {
            // If time has come, ...
            if (Storage.GetInt("wheel.time") - Times.Now() <= 0)
            {
                // ... enable the button.
                ChangeState(WHEEL_STATE.ENABLE);
            }
        }

        /// <summary>
        /// Show the button.
        /// </summary>
        protected override void Setup()
        {
            // Uncover the button ...
            base.Setup();

            // ... and unblock it.
            wheelState = WHEEL_STATE.NONE;

            // If time has come, ...
            if (Storage.GetInt("wheel.time") - Times.Now() <= 0)
            {
                // ... enable the button ...
                ChangeState(WHEEL_STATE.ENABLE);
            }

            // Else ...
            else
            {
                // ... freeze it.
                ChangeState(WHEEL_STATE.DISABLE);
            }
        }
        /// <summary>
        /// Destroy resources.
        /// </summary>
        protected override void OnDestroy()
        {
            // Destroy the button ...
            base.OnDestroy();
        }
        /// <summary>
        /// Update the button.
        /// </summary>
        protected override void Update()
        {
            // Update it ...
            base.Update();

            // ... and update its animation.
            switch (wheelState)
            {
                // While enabled, only the move to disabled is watched, and the other way round;
                // NONE checks nothing.
                case WHEEL_STATE.ENABLE:
                    CheckDisable();
                    break;

                case WHEEL_STATE.DISABLE:
                    CheckEnable();
                    break;
            }
        }

        /// <summary>
        /// Animate the button.
        /// </summary>
        protected virtual void ChangeState(WHEEL_STATE state)
        {
            // If the switch button was triggered, ...
            if (wheelState != state)
            {
                // ... save the new state ...
                wheelState = state;
                // Runs only on a real change, so wheels are not recreated every frame.
                HideWheels();

                // ... and its corresponding animation.
                switch (wheelState)
                {
                    // Animate it.
                    case WHEEL_STATE.ENABLE:
                        OnEnable();
                        break;
                    case WHEEL_STATE.DISABLE:
                        OnDisable();
                        break;
                }
            }
        }
		#endregion
    }
    #pragma warning restore 108,114
}
