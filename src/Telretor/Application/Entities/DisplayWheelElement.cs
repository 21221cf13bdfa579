/*
 * Shows exactly one of three child nodes (currency, plate or ball), chosen by value. Each time it
 * is enabled it calls Destroy on all three and then Create on the chosen one. Plate and ball fall
 * back to currency when the store reports no currency items of type SKIN or BALL. On destroy all
 * three nodes are destroyed.
 */
using Telretor.Application.Misc;
using UnityEngine;

namespace Telretor.Application.Entities
{
    public class DisplayWheelElement : Entity
    {
        [System.Serializable]
        public struct States
        {
            public Node currency;
            public Node plate;
            public Node ball;
        }
        [Header("DisplayWheelElement references")]
        
        public States states;

        [Header("DisplayWheelElement settings")]
        
        public DisplayWheel.Type value;

        public int sortingOrder;


        protected override void Awake()
        {
            base.Awake();
        }

        protected override void OnEnable()
        {
            base.OnEnable();        

            UpdateStates();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            states.currency.Destroy(true);
            states.plate.Destroy(true);
            states.ball.Destroy(true);
        }

        public virtual void UpdateStates()
        {                                       
            states.currency.Destroy(true);
            states.plate.Destroy(true);
            states.ball.Destroy(true);

            // Values other than the three handled ones leave all nodes destroyed.
            switch (value)
            {
                default: break;

                case DisplayWheel.Type.CURRENCY:

                    states.currency.Create(true);

                    break;            

                case DisplayWheel.Type.PLATE:

                    // The plate choice is checked against SKIN items in the store count.
                    if(controller.controllers.store.GetCurrencyItemsCount(Item.Type.SKIN, false) < 1)
                    {
                        // The fallback overwrites value itself, so later calls start from
                        // CURRENCY; the recursive call ends because the CURRENCY case makes no
                        // store check.
                        value = DisplayWheel.Type.CURRENCY;

                        UpdateStates();

                        return;
                    }

                    states.plate.Create(true);

                    break;

                case DisplayWheel.Type.BALL:

                    if (controller.controllers.store.GetCurrencyItemsCount(Item.Type.BALL, false) < 1)
                    {
                        value = DisplayWheel.Type.CURRENCY;

                        UpdateStates();

                        return;
                    }

                    states.ball.Create(true);

                    break;
            }
        }
    }
}
