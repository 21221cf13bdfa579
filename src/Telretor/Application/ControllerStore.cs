using System.Collections.Generic;
using Telretor.Application.Entities;
using Telretor.Application.Misc;

namespace Telretor.Application
{
    /// <summary>
    /// The store's items (balls, skins, songs) from the data file "store", grouped by type and
    /// category, with their saved states. Owned means any state but LOCKED.
    /// </summary>
    public class ControllerStore : Entity
    {
        private Item[][][] types;

        /// <summary>
        /// types[type - 1][category - 1] holds the items of that type and category in file order.
        /// </summary>
        public virtual void LoadData()
        {
            Item[] items = Json.Get<Item[]>("store");
            types = new Item[3][][];
            for (int typeIndex = 0; typeIndex < types.Length; typeIndex++)
            {
                types[typeIndex] = new Item[6][];
                for (int categoryIndex = 0; categoryIndex < types[typeIndex].Length; categoryIndex++)
                {
                    types[typeIndex][categoryIndex] = System.Array.FindAll(items, item => (int)item.type == typeIndex + 1 && (int)item.category == categoryIndex + 1);
                }
            }
            foreach (Item item in items)
            {
                item.Reset();
            }
        }

        public Item[][][] GetTypes()
        {
            return types;
        }

        private List<Item> Find(Item.Type type, System.Predicate<Item> match)
        {
            List<Item> found = new List<Item>();
            foreach (Item[][] categories in types)
            {
                foreach (Item[] items in categories)
                {
                    foreach (Item item in items)
                    {
                        if ((type == Item.Type.NONE || item.type == type) && match(item))
                        {
                            found.Add(item);
                        }
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Items of the type (and category, unless NONE); with owned, only the owned ones.
        /// </summary>
        public int GetItemsCount(Item.Type type, Item.Category category = Item.Category.NONE, bool owned = false)
        {
            return Find(type, item => (category == Item.Category.NONE || item.category == category) && (!owned || item.state != Item.State.LOCKED)).Count;
        }

        /// <summary>
        /// Items bought with currency of the type (NONE: of every type), owned or still locked.
        /// </summary>
        public int GetCurrencyItemsCount(Item.Type type, bool owned)
        {
            return Find(type, item => item.category == Item.Category.CURRENCY && (item.state != Item.State.LOCKED) == owned).Count;
        }

        public int GetCurrentIndex(Item.Type type)
        {
            return Find(type, item => item.state == Item.State.SELECTED)[0].index;
        }

        /// <summary>
        /// A random owned item of the type (not the "random" item itself), or a random locked
        /// item that currency buys; when none is locked, a random owned one.
        /// </summary>
        public int GetRandomIndex(Item.Type type, bool owned = false)
        {
            List<Item> found = owned
                ? Find(type, item => item.state != Item.State.LOCKED && item.action != Item.Action.RANDOM)
                : Find(type, item => item.state == Item.State.LOCKED && item.category == Item.Category.CURRENCY);
            if (found.Count == 0) return GetRandomIndex(type, true);
            return found[UnityEngine.Random.Range(0, found.Count)].index;
        }

        public Item GetItemByIndex(Item.Type type, int index)
        {
            return Find(type, item => item.index == index)[0];
        }
    }
}
