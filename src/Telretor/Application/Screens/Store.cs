/*
 * Builds the store screen's per-tab row data from the store controller, feeds it to three looping
 * list views, and animates the screen in and out. OnContent must run before any tab is selected,
 * because CreateListItem, GetSelectIndex, bns and bnq all read tabData, and CreateListItem reads
 * whichever tab tabIndex points at. Selecting a tab recolours the tab buttons, keeps only the
 * chosen section, moves its list to the row holding the item in use and refreshes the rows on
 * screen. Ad results feed reward popups, with a process popup shown while an ad loads.
 */
using DG.Tweening;
using Telretor.Application.Misc;
using Telretor.Entities;
using Telretor.Platform;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Telretor.Application.Screens {

    /// <summary>
    /// One list row. It is either a row of up to four items or a category separator, and
    /// category carries the category id.
    /// </summary>
    public class RowItem {
        /// <summary>
        /// Item rows never assign this, so they keep the enum's default; OnContent sets SEPARATOR
        /// only on separator rows, and CreateListItem checks for NONE to pick the prefab.
        /// </summary>
        public RowItemType       type;
        /// <summary>
        /// Tabs 0 and 1 get up to four items per row, tab 2 exactly one; separator rows leave it
        /// empty.
        /// </summary>
        public List<Item> items = new List<Item>();
        /// <summary>
        /// Only set on separator rows, from the category's 1-based position in the store's list, so
        /// its values start at 2.
        /// </summary>
        public Item.Category category;
    }

    /// <summary>
    /// Holds one tab's rows in display order; a row's position here is the index the list view asks
    /// CreateListItem for.
    /// </summary>
    public class DataItem {
        public List<RowItem>       rows  = new List<RowItem>();
    }

    public class Store : Screen {
        /// <summary>
        /// Entries are matched by position to tabData and to the store controller's type lists, so
        /// OnContent needs at least three of them.
        /// </summary>
        [Serializable]
        public struct Tab {
            public Button            button;
            public LoopListView2     listview;
            public Node              section;
        }

        [Serializable]
        public struct Texts {
            public Text              title;
        }

        [Serializable]
        public struct Buttons {
            public Button            close;
        }
        
        [Header("Store references")]
        public Buttons              buttons;
        public Texts                texts;

        [Header("Store references")]
        public Node                 container;
        public Node                 bmw;
        public Node                 background;
        public Node                 bmy;
        public Tab[]                tabs;
        /// <summary>
        /// Entries are null until OnContent builds them, so every reader of tabData needs OnContent
        /// to have run.
        /// </summary>
        private DataItem[]          tabData = new DataItem[3];
        /// <summary>
        /// Shared by tab selection, row building and CreateListItem; saved to storage on hide and
        /// read back in CustomShow.
        /// </summary>
        public int                  tabIndex;

        /// <summary>
        /// Sets the state to GAME before asking the controller to change to FINISH, destroying the
        /// character in between.
        /// </summary>
        private void CloseToGame() {
            controller.state = Controller.State.GAME;
            controller.character.Destroy(true);
            controller.ChangeState(Controller.State.FINISH);
        }

        /// <summary>
        /// As OnSelectTab: only the chosen tab is coloured as selected and not clickable.
        /// </summary>
        public void bne(int b) {
            // Differs from OnSelectTab by passing false to the section Destroy and Create calls,
            // moving the list straight to the row rather than setting a snap target, and
            // refreshing rows with __n8a4a1989bfd5445bb3d8419e instead of OnUpdateData.
            tabIndex = b;
            for (int i = 0; i < tabs.Length; i++) {
                if (i != tabIndex) {
                    tabs[i].button.SetInteractions(true);
                    SetTabColor(tabs[i].button, false);
                    tabs[i].section.Destroy(false);
                }
                else {
                    tabs[i].button.SetInteractions(false);
                    SetTabColor(tabs[i].button, true);
                    tabs[i].section.Create(false);
                }
            }
            // bns returns the row holding the item in use, or row 0.
            tabs[tabIndex].listview.MovePanelToItemIndex(bns(tabIndex));
            __n8a4a1989bfd5445bb3d8419e();
        }

        /// <summary>
        /// A successful result goes to OnBonusReward and each loading change to OnAdLoading, as in
        /// the other ad methods.
        /// </summary>
        public virtual void __n27b767d07c0c06b2a19deccf() {
            Ad.Show((Ad.Type)8, (bool result) => {
                OnBonusReward(result);
            }, (bool loading) => {
                OnAdLoading(loading);
            });
        }

        /// <summary>
        /// Refreshes only the items the current tab's list view has on screen; a shown item may
        /// carry a row display, a separator display, both or neither.
        /// </summary>
        public virtual void OnUpdateData(bool b = false) {
            int count = tabs[tabIndex].listview.ShownItemCount;
            for (int i = 0; i < count; i++) {
                LoopListViewItem2 listItem = tabs[tabIndex].listview.GetShownItemByIndex(i);
                if (listItem) {
                    DisplayStoreRow rowDisplay = listItem.GetComponent<DisplayStoreRow>();
                    if (rowDisplay) {
                        rowDisplay.OnUpdateData();
                    }
                    DisplayStoreSeparator separator = listItem.GetComponent<DisplayStoreSeparator>();
                    if (separator) {
                        separator.OnUpdateData();
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the on-screen rows after the base setup.
        /// </summary>
        protected override void Setup() {
            base.Setup();
            OnUpdateData();
        }

        /// <summary>
        /// An interstitial result is handled like an incentivized one, through OnVideoReward.
        /// </summary>
        public virtual void __n593f5ca67f366d94a56729ce() {
            Ad.Show(Ad.Type.INTERSTITIAL, (bool result) => {
                OnVideoReward(result);
            }, (bool loading) => {
                OnAdLoading(loading);
            });
        }

        /// <summary>
        /// Runs only when the close button's entrance tween finishes, so the button takes input
        /// once its drop-in ends.
        /// </summary>
        private void EnableClose() {
            buttons.close.SetInteractions(true);
        }

        /// <summary>
        /// Calls base.Setup rather than the base version of this method, then refreshes the shown
        /// rows; __n48a416c2572755bcab70aad3 does the same.
        /// </summary>
        protected override void __nfe6decb4eba901d7210acba2() {
            base.Setup();
            OnUpdateData();
        }

        /// <summary>
        /// Banner results here go to OnSpecialReward, while __n121e230732aad09fcc29c2fe sends the
        /// same ad type to OnVideoReward.
        /// </summary>
        public virtual void __n8082e1504d5d7bd41f409934() {
            Ad.Show(Ad.Type.BANNER, (bool result) => {
                OnSpecialReward(result);
            }, (bool loading) => {
                OnAdLoading(loading);
            });
        }

        /// <summary>
        /// CloseToGame is passed as Hide's callback rather than called straight away.
        /// </summary>
        public virtual void OnClose() {
            Hide(() => {
                CloseToGame();
            });
        }

        /// <summary>
        /// A false result opens nothing; on success the popup gets a fixed argument, which differs
        /// for each reward method.
        /// </summary>
        private void OnBonusReward(bool success) {
            if (success) 
                controller.popups.currency.promotion.Show(69);
        }

        /// <summary>
        /// Saves the current tab so the next CustomShow can reopen it.
        /// </summary>
        public override void OnHide() {
            base.OnHide();
            Storage.SetInt("tab.index", tabIndex);
        }

        /// <summary>
        /// Components are RGBA in the 0 to 1 range: the selected tab gets a pink tint and the rest
        /// an even grey.
        /// </summary>
        private void SetTabColor(Node button, bool selected) {
            if (selected) {
                Node_Color.SetColor(button, 0.8901960784313725, 0.3176470588235294, 0.5686274509803921, 1.0);
                return;
            }
            Node_Color.SetColor(button, 0.48627450980392156, 0.48627450980392156, 0.48627450980392156, 1.0);
        }

        /// <summary>
        /// Reached through FinishShow once the background fade-in ends.
        /// </summary>
        public override void OnShow() {
            base.OnShow();
            Storage.SetBool("update.store.1.1", true);
        }

        /// <summary>
        /// Fades the background out, then FinishHide destroys the screen and calls OnHide; it
        /// returns true where the base Screen returns false.
        /// </summary>
        public override bool CustomHide() {
            background.Sequence(Tweener_Color.Fade(background, 0.1, 0.0), 
                         Tweener_Misc.Finish(background, () => {
                                                      FinishHide();
                                                  }));
            return true;
        }

        /// <summary>
        /// Example for tab 0 with categories of 6 and 3 items: category 1 gives a row of 4 and a
        /// row of 2, category 2 gives a separator then a row of 3, so rows holds 4 entries. On tab
        /// 2 the same lists give 6 one-item rows, a separator and 3 more. A null category still
        /// gets its separator but no item rows.
        /// </summary>
        public virtual void OnContent() {
            for (int tab = 0; tab < 3; tab++) {
                tabData[tab] = new DataItem();
                // The store controller must return at least three tab entries, each a list of
                // categories in display order.
                Item[][] categories = controller.controllers.store.GetTypes()[tab];
                int id = 1;
                foreach (Item[] items in categories) {
                    RowItem row = null;
                    // Categories after the first get a separator row before their items.
                    if (id > 1) {
                        row = new RowItem();
                        row.type = RowItemType.SEPARATOR;
                        row.category = (Item.Category)id;
                        tabData[tab].rows.Add(row);
                    }
                    int counter = 0;
                    if (items != null) {
                        foreach (Item item in items) {
                            if (tab != 2) {
                                // A fresh row every four items (the separator row stays as it is).
                                if (counter % 4 == 0) {
                                    row = new RowItem();
                                    tabData[tab].rows.Add(row);
                                }
                                row.items.Add(item);
                                counter++;
                                continue;
                            }
                            // Tab 2 gets one row per item.
                            row = new RowItem();
                            row.items.Add(item);
                            tabData[tab].rows.Add(row);
                        }
                    }
                    id++;
                }
                // CreateListItem reads tabData[tabIndex], so tabIndex has to point at the tab
                // being set up before InitListView asks for rows.
                tabIndex = tab;
                // The list view is given the row count and CreateListItem, which it calls with row
                // indexes in that range; after the loop tabIndex is left at 2.
                tabs[tab].listview.InitListView(tabData[tab].rows.Count, CreateListItem);
            }
        }

        /// <summary>
        /// Shows the process popup while an ad loads and hides it once loading stops.
        /// </summary>
        private void OnAdLoading(bool loading) {
            if (loading) {
                controller.popups.process.Show();
                return;
            }
            controller.popups.process.Hide();
        }

        public virtual void __n121e230732aad09fcc29c2fe() {
            Ad.Show(Ad.Type.BANNER, (bool result) => {
                OnVideoReward(result);
            }, (bool loading) => {
                OnAdLoading(loading);
            });
        }

        /// <summary>
        /// Returns the first row holding the tab's item in use. Example: with skin index 7 on tab 1
        /// and rows 0 and 1 holding indexes 0 to 3 and 4 to 7, it returns 1. A miss also returns 0,
        /// the same as a match in row 0. bnq and bns compute the same thing.
        /// </summary>
        public int GetSelectIndex(int tab) {
            // Holds the item in use on each tab, indexed by tab, so tab 2 compares against the
            // song index.
            int[] selectedIndexes = { controller.environment.indexes.ball, 
                            controller.environment.indexes.skin,
                            controller.environment.indexes.song };
            for (int i = 0; i < tabData[tab].rows.Count; i++) {
                RowItem row = tabData[tab].rows[i];
                foreach (Item item in row.items) {
                    if (item.index == selectedIndexes[tab]) {
                        return i;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// The second slot is filled before Sequence runs; returning true matches CustomHide.
        /// </summary>
        public override bool __n3f8dd9d9956cb56088e6d414() {
            // The fade, then FinishClose.
            Tween[] tweens = { Tweener_Color.Fade(background, 620.0, 1949.0), null };
            tweens[1] = Tweener_Misc.Finish(background, () => {
                                                     FinishClose();
                                                 });
            background.Sequence(tweens);
            return true;
        }

        protected override void __nc4a3dbd36c98260905e4d036() {
            base.OnDestroy();
        }

        /// <summary>
        /// Walks the shown rows of the current tab like OnUpdateData, but calls ads on row displays
        /// and __n20e2753b53fb74631179e5aa on separators.
        /// </summary>
        public virtual void __n8a4a1989bfd5445bb3d8419e(bool b = false) {
            int count = tabs[tabIndex].listview.ShownItemCount;
            for (int i = 0; i < count; i++) {
                LoopListViewItem2 li = tabs[tabIndex].listview.GetShownItemByIndex(i);
                if (li) {
                    DisplayStoreRow si = li.GetComponent<Misc.DisplayStoreRow>();
                    if (si) {
                        si.ads();
                    }
                    DisplayStoreSeparator sp = li.GetComponent<Misc.DisplayStoreSeparator>();
                    if (sp) {
                        sp.__n20e2753b53fb74631179e5aa();
                    }
                }
            }
        }

        /// <summary>
        /// A successful incentivized ad goes to OnVideoReward.
        /// </summary>
        public virtual void OnVideo() {
            Ad.Show(Ad.Type.INCENTIVIZED, (bool result) => {
                OnVideoReward(result);
            }, (bool loading) => {
                OnAdLoading(loading);
            });
        }

        /// <summary>
        /// tabIndex must index both tabs and tabData, so OnContent has to have run first.
        /// </summary>
        public void OnSelectTab(int tab) {
            tabIndex = tab;
            for (int i = 0; i < tabs.Length; i++) {
                if (i != tabIndex) {
                    tabs[i].button.SetInteractions(true);
                    SetTabColor(tabs[i].button, false);
                    tabs[i].section.Destroy(true);
                }
                else {
                    tabs[i].button.SetInteractions(false);
                    SetTabColor(tabs[i].button, true);
                    tabs[i].section.Create(true);
                }
            }
            tabs[tabIndex].listview.SetSnapTargetItemIndex(GetSelectIndex(tabIndex));
            OnUpdateData(true);
        }

        protected override void __n48a416c2572755bcab70aad3() {
            base.Setup();
            OnUpdateData();
        }

        /// <summary>
        /// Runs after the CustomHide fade and destroys through the base with true, while
        /// FinishClose destroys with false; both then call OnHide, which saves the tab.
        /// </summary>
        private void FinishHide() {
            base.Destroy(true);
            OnHide();
        }

        private void OnSpecialReward(bool success) {
            if (success) 
                controller.popups.currency.promotion.Show(117);
        }

        public int bnq(int b) {
            // The item in use on each tab, as in GetSelectIndex.
            int[] stuff = { controller.environment.indexes.ball,
                            controller.environment.indexes.skin,
                            controller.environment.indexes.song };
            for (int i = 0; i < tabData[b].rows.Count; i++) {
                RowItem item = tabData[b].rows[i];
                foreach (Item it in item.items) {
                    if (it.index == stuff[b]) {
                        return i;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Row factory for the list view. Out-of-range indexes return null; otherwise the row comes
        /// from the tab tabIndex points at, not from the tab the list view belongs to.
        /// </summary>
        private LoopListViewItem2 CreateListItem(LoopListView2 listView, int index) {
            if (index < 0 || index >= tabData[tabIndex].rows.Count) {
                return null;
            }
            RowItem row = tabData[tabIndex].rows[index];
            LoopListViewItem2 listItem = null;
            // A type of NONE means an item row, and any other value means a separator.
            if (row.type == RowItemType.NONE) {
                listItem = listView.NewListViewItem("reference.store.row");
                DisplayStoreRow rowDisplay = listItem.GetComponent<DisplayStoreRow>();
                // The display is created and cleared before its slots are filled, so slots past
                // the row's item count stay as Clear leaves them.
                rowDisplay.Create(true);
                rowDisplay.Clear();
                // Fills one slot for each item in the row. The row prefab must have at least four
                // entries in elements.
                for (int i = 0; i < row.items.Count; i++) {
                    DisplayStoreElement element = rowDisplay.elements[i];
                    element.Create(true);
                    element.SetItem(row.items[i]);
                }
            }
            else {
                listItem = listView.NewListViewItem("reference.store.separator");
                DisplayStoreSeparator separator = listItem.GetComponent<DisplayStoreSeparator>();
                separator.Create(true);
                separator.SetCategory(row.category);
                // Item.Type is the tab index plus one, so tab 0 gives type 1 and tab 2 gives type
                // 3.
                separator.SetType((Item.Type)(tabIndex + 1));
            }
            return listItem;
        }

        public int bns(int b) {
            int[] stuff = { controller.environment.indexes.ball, 
                            controller.environment.indexes.skin, 
                            controller.environment.indexes.song };
            // Searches from row 0, and falls back to 0 when nothing matches.
            for (int i = 0; i < tabData[b].rows.Count; i++) {
                RowItem item = tabData[b].rows[i];
                foreach (Item it in item.items) {
                    if (it.index == stuff[b]) {
                        return i;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Calls base.Setup, then runs __n8a4a1989bfd5445bb3d8419e over the shown rows instead of
        /// OnUpdateData.
        /// </summary>
        protected override void __n248d9907a41d4c9b6a1b82d6() {
            base.Setup();
            __n8a4a1989bfd5445bb3d8419e();
        }

        /// <summary>
        /// Shared by OnVideo, __n593f5ca67f366d94a56729ce and __n121e230732aad09fcc29c2fe.
        /// </summary>
        private void OnVideoReward(bool success) {
            if (success) 
                controller.popups.currency.promotion.Show(50);
        }

        private void FinishShow() {
            OnShow();
        }

        /// <summary>
        /// Runs when the tween from __n3f8dd9d9956cb56088e6d414 finishes.
        /// </summary>
        private void FinishClose() {
            Destroy(false);
            OnHide();
        }

        protected override void OnDestroy() {
            base.OnDestroy();
        }

        /// <summary>
        /// Does the same as OnHide: calls the base OnHide and saves the current tab.
        /// </summary>
        public override void __n88e50d1589fd65c41a18e865() {
            base.OnHide();
            Storage.SetInt("tab.index", tabIndex);
        }

        /// <summary>
        /// Tab selection runs before any tween starts; then the background fades in with FinishShow
        /// at its end, while the container, the bmw node, the title and the close button drop in
        /// with an elastic ease.
        /// </summary>
        public override bool CustomShow() {
            base.Create(true);
            tabIndex = Storage.GetInt("tab.index");
            // With no tab saved yet (a first visit), tab 2 opens.
            if (!PlayerPrefs.HasKey("tab.index")) {
                tabIndex = 2;
            }
            OnSelectTab(tabIndex);
            background.Create(true);
            Node_Color.SetFade(background, 0.0);
            background.Sequence(Tweener_Color.Fade(background, 0.2, 1.0),
                         Tweener_Misc.Finish(background, () => {
                                                      FinishShow();
                                                  }));
            container.Create(true);
            Node_Position.SetPosition(container, 0.0, 500.0);
            container.Sequence(Tweener_Move.Move(container, 0.6, 0.0, 350.0, 0.0).SetEase(Ease.OutElastic, 0f, 0.6f));
            bmw.Create(true);
            Node_Position.SetPosition(bmw, 0.0, -230.0);
            bmw.Sequence(Tweener_Move.Move(bmw, 0.6, 0.0, 0.0, 0.0).SetEase(Ease.OutElastic, 0f, 0.6f));
            texts.title.Create(true);
            // The title starts at y 90 and moves by -245, ending at y -155; the close button
            // follows the same path at x 110.
            Node_Position.SetPosition(texts.title, 0.0, 90.0);
            texts.title.Sequence(Tweener_Move.MoveBy(texts.title, 0.6, 0.0, -245.0).SetEase(Ease.OutElastic, 0f, 0.6f));
            buttons.close.Create(true);
            Node_Position.SetPosition(buttons.close, 110.0, 90.0);
            buttons.close.Sequence(Tweener_Move.MoveBy(buttons.close, 0.6, 0.0, -245.0).SetEase(Ease.OutElastic, 0f, 0.6f),
                         Tweener_Misc.Finish(buttons.close, () => {
                                                            EnableClose();
                                                        }));
            // In every test case except TEST_3, the restored tab is overridden and tab 2 is forced.
            if (Settings.GetInstance().testCase != Settings.TestCase.TEST_3) {
                // OnSelectTab(2) then destroys every section but tab 2's, so the section created
                // for tab 0 here does not stay.
                tabs[1].section.Destroy(true);
                tabs[0].section.Create(true);
                OnSelectTab(2);
            }
            return true;
        }
    }
}
