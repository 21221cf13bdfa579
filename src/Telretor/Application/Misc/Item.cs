/*
 * Holds one store entry's configuration and persists its state, missions and video values through
 * Storage under keys built from its numeric type and index. ChangeState sets the new state; on
 * SELECTED it scans every item that the store's GetTypes returns and demotes other selected items
 * of the same type to NORMAL before saving. Reset reads the same keys back and applies them only
 * when a positive state was stored, so items with nothing saved keep their configured values.
 */
using Telretor.Application.Misc;
using UnityEngine;
using UnityEngine.UI;

namespace Telretor.Application.Misc
{
    [System.Serializable]
    public class Item
    {
        public enum State
        {
            NONE = 0,

            NORMAL = 1,

            SELECTED = 2,

            LOCKED = 3
        }

        public enum Action
        {
            NONE = 0,

            RANDOM = 1,

            FACEBOOK = 2,

            INSTAGRAM = 3,

            TWITTER = 4,

            YOUTUBE = 5
        }

        public enum Category
        {
            NONE = 0,

            SOCIAL = 1,

            CURRENCY = 2,

            FLAG = 3,

            VIDEO = 4,

            MISSION = 5,

            STAGE = 6
        }

        public enum Type
        {
            NONE = 0,

            BALL = 1,

            SKIN = 2,

            SONG = 3,

            RUBY = 4
        }
        
        public State state;

        public Action action;

        public Category category;
        
        public Type type;

        /// <summary>
        /// Together with type, index forms the storage keys, so two items sharing both would
        /// overwrite each other's saved values.
        /// </summary>
        public int index;
        
        public int price;

        public int missions;
        
        public int video;

        public int ruby;

        public int update;

        public int stage;

        public string name;        

        /// <summary>
        /// skipSave is passed on to Save, letting a caller batch several changes before one flush.
        /// </summary>
        public virtual void ChangeState(Controller controller, State newState, bool skipSave = false)
        {
            this.state = newState;
            
            switch (state)
            {
                default:

                    break;

                case State.SELECTED:

                    // Three nested loops visit every item across all entries GetTypes returns;
                    // items of another type are skipped, so selecting a BALL never touches SKIN
                    // items.
                    foreach (Item[][] categories in controller.controllers.store.GetTypes())
                    {
                        foreach (Item[] items in categories)
                        {
                            foreach (Item other in items)
                            {
                                if (other.type != type)
                                {
                                    continue;
                                }

                                switch (other.state)
                                {
                                    default:

                                        break;

                                    case State.SELECTED:

                                        // Reference comparison keeps the item being selected from
                                        // demoting itself.
                                        if (other != this)
                                        {
                                            // Passes true so each demoted item writes its keys
                                            // without flushing storage; the single flush happens
                                            // in this item's own Save below, unless skipSave was true.
                                            other.ChangeState(controller, Item.State.NORMAL, true);
                                        }

                                        break;
                                }
                            }
                        }
                    }

                    break;
            }

            // Save runs for every new state, not only SELECTED, so NORMAL and LOCKED changes are
            // persisted as well.
            Save(skipSave);
        }

        /// <summary>
        /// Writes state, missions and video under keys built from the numeric type and index, e.g.
        /// type BALL, index 3 gives "store.element.1.3.state". skipSave true skips the flush, leaving
        /// it to the caller.
        /// </summary>
        public virtual void Save(bool skipSave = false)
        {
            Storage.SetInt(string.Format("store.element.{0}.{1}.state", (int)type, index), (int)state);
            Storage.SetInt(string.Format("store.element.{0}.{1}.missions", (int)type, index), missions);
            Storage.SetInt(string.Format("store.element.{0}.{1}.video", (int)type, index), video);

            if (!skipSave)
            {
                Storage.Save();
            }
        }

        public virtual void Reset()
        {
            // Reads into locals first so the fields change only after the check below.
            State state = (State)Storage.GetInt(string.Format("store.element.{0}.{1}.state", (int)type, index));
            int missions = Storage.GetInt(string.Format("store.element.{0}.{1}.missions", (int)type, index));
            int video = Storage.GetInt(string.Format("store.element.{0}.{1}.video", (int)type, index));

            // A stored 0 (NONE) leaves state, missions and video untouched; a stored 2 restores
            // SELECTED with its saved missions and video, without demoting other items.
            if ((int)state > 0)
            {
                this.state = state;
                this.missions = missions;
                this.video = video;
            }
        }
    }
}
