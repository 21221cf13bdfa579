using DG.Tweening;
using Telretor.Application.Misc;
using Telretor.Entities;
using Telretor.Platform;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Telretor.Application.Screens {

    /// <summary>
    /// One list row. It is either a row of up to four items or a category separator, and bmr
    /// carries the category id.
    /// </summary>
    public class RowItem {
        public RowItemType       bmp;
        public System.Collections.Generic.List<Telretor.Application.Misc.Item> bmq = new System.Collections.Generic.List<Telretor.Application.Misc.Item>();
        public Telretor.Application.Misc.Item.Category bmr;
    }

    /// <summary>
    /// The ordered rows of one store tab, as fed to its list view.
    /// </summary>
    public class DataItem {
        public System.Collections.Generic.List<RowItem>       bms  = new System.Collections.Generic.List<Telretor.Application.Screens.RowItem>();
    }

    public class Store : Screen {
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
        public Buttons              bmt;
        public Texts                bmu;

        [Header("Store references")]
        public Node                 bmv;
        public Node                 bmw;
        public Node                 bmx;
        public Node                 bmy;
        public Tab[]                bmz;
        /// <summary>
        /// One entry per tab. OnContent fills all three before any list view can ask for rows.
        /// </summary>
        private DataItem[]          tabData = new DataItem[3];
        public int                  bna;

        /// <summary>
        /// The next state is set before the FINISH change so the controller knows where to go once
        /// this screen ends.
        /// </summary>
        private void CloseToGame() {
            bmo.ir = Controller.e.GAME;
            bmo.ih.Destroy(true);
            bmo.ChangeState(Controller.e.FINISH);
        }

        /// <summary>
        /// As OnSelectTab: only the chosen tab is coloured as selected and not clickable.
        /// </summary>
        public void bne(int b) {
            bna = b;
            for (int i = 0; i < bmz.Length; i++) {
                if (i != bna) {
                    bmz[i].button.SetInteractions(true);
                    SetTabColor(bmz[i].button, false);
                    bmz[i].section.Destroy(false);
                }
                else {
                    bmz[i].button.SetInteractions(false);
                    SetTabColor(bmz[i].button, true);
                    bmz[i].section.Create(false);
                }
            }
            // bns returns the row holding the item in use, or row 0.
            bmz[bna].listview.aog(bns(bna));
            __n8a4a1989bfd5445bb3d8419e();
        }

        public virtual void __n27b767d07c0c06b2a19deccf() {
            // The loading callback shows or hides the busy indicator while the ad is fetched. The
            // result callback grants the reward only on true.
            Ad.Show((Ad.Type)8, (bool result) => {
                OnBonusReward(result);
            }, (bool loading) => {
                OnAdLoading(loading);
            });
        }

        /// <summary>
        /// Refreshes only the rows that are currently shown. Recycled items that are not shown are
        /// refreshed by CreateListItem when they reappear.
        /// </summary>
        public virtual void OnUpdateData(bool b = false) {
            int count = bmz[bna].listview.btg;
            for (int i = 0; i < count; i++) {
                LoopListViewItem2 li = bmz[bna].listview.GetShownItemByIndex(i);
                // Shown slots can be empty during scrolling, so each one is null-checked.
                if (li) {
                    Misc.DisplayStoreRow si = li.GetComponent<Misc.DisplayStoreRow>();
                    if (si) {
                        si.OnUpdateData();
                    }
                    Misc.DisplayStoreSeparator sp = li.GetComponent<Misc.DisplayStoreSeparator>();
                    if (sp) {
                        sp.OnUpdateData();
                    }
                }
            }
        }

        protected override void __n7d6209bf69cac27641d58d59() {
            base.__n7d6209bf69cac27641d58d59();
            OnUpdateData();
        }

        public virtual void __n593f5ca67f366d94a56729ce() {
            Ad.Show(Ad.Type.INTERSTITIAL, (bool result) => {
                OnVideoReward(result);
            }, (bool loading) => {
                OnAdLoading(loading);
            });
        }

        private void EnableClose() {
            bmt.close.SetInteractions(true);
        }

        protected override void __nfe6decb4eba901d7210acba2() {
            base.__n7d6209bf69cac27641d58d59();
            OnUpdateData();
        }

        public virtual void __n8082e1504d5d7bd41f409934() {
            Ad.Show(Ad.Type.BANNER, (bool result) => {
                OnSpecialReward(result);
            }, (bool loading) => {
                OnAdLoading(loading);
            });
        }

        public virtual void OnClose() {
            Hide(() => {
                CloseToGame();
            });
        }

        private void OnBonusReward(bool b) {
            if (b) 
                bmo.ip.currency.promotion.Show(69);
        }

        public override void OnHide() {
            base.OnHide();
            Storage.SetInt("tab.index", bna);
        }

        private void SetTabColor(Node b, bool c) {
            if (c) {
                // Selected tab colour.
                Node_Color.SetColor(b, 0.8901960784313725, 0.3176470588235294, 0.5686274509803921, 1.0);
                return;
            }
            // Colour for a tab that is not selected.
            Node_Color.SetColor(b, 0.48627450980392156, 0.48627450980392156, 0.48627450980392156, 1.0);
        }

        public override void OnShow() {
            base.OnShow();
            Storage.SetBool("update.store.1.1", true);
        }

        /// <summary>
        /// Returning true means this screen runs its own fade-out. FinishHide must run at the end,
        /// or the screen is never destroyed.
        /// </summary>
        public override bool CustomHide() {
            bmx.Sequence(Tweener_Color.Fade(bmx, 0.1, 0.0), 
                         Tweener_Misc.Finish(bmx, () => {
                                                      FinishHide();
                                                  }));
            return true;
        }

        /// <summary>
        /// Builds the rows for all three tabs. Category separators are numbered from 2: the first
        /// category gets none, and its items start straight away.
        /// </summary>
        public virtual void OnContent() {
            for (int t = 0; t < 3; t++) {
                tabData[t] = new DataItem();
                Item[][] stuff = bmo.ig.store.GetTypes()[t];
                int id = 1;
                foreach (Item[] store in stuff) {
                    RowItem i = null;
                    // Categories after the first get a separator row before their items.
                    if (id > 1) {
                        i = new RowItem();
                        i.bmp = RowItemType.SEPARATOR;
                        i.bmr = (Misc.Item.Category)id;
                        tabData[t].bms.Add(i);
                    }
                    int counter = 0;
                    if (store != null) {
                        foreach (Item it in store) {
                            // Tabs 0 and 1 pack four items per row. For example, 10 items give
                            // rows of 4, 4 and 2. Tab 2 puts one item on each row.
                            if (t != 2) {
                                // A fresh row every four items (the separator row stays as it is).
                                if (counter % 4 == 0) {
                                    i = new RowItem();
                                    tabData[t].bms.Add(i);
                                }
                                i.bmq.Add(it);
                                counter++;
                                continue;
                            }
                            i = new RowItem();
                            i.bmq.Add(it);
                            tabData[t].bms.Add(i);
                        }
                    }
                    id++;
                }
                // CreateListItem reads tabData[bna], so bna has to point at the tab being set up
                // before InitListView asks for rows.
                bna = t;
                bmz[t].listview.InitListView(tabData[t].bms.Count, new System.Func<LoopListView2, int, LoopListViewItem2>(CreateListItem));
            }
        }

        private void OnAdLoading(bool b) {
            if (b) {
                bmo.ip.process.Show();
                return;
            }
            bmo.ip.process.Hide();
        }

        public virtual void __n121e230732aad09fcc29c2fe() {
            Ad.Show(Ad.Type.BANNER, (bool result) => {
                OnVideoReward(result);
            }, (bool loading) => {
                OnAdLoading(loading);
            });
        }

        public int GetSelectIndex(int b) {
            // Holds the item in use on each tab. Tab b looks up stuff[b], so tab 2 compares
            // against ub.
            int[] stuff = { bmo.il.indexes.ball, 
                            bmo.il.indexes.skin,
                            bmo.il.indexes.song };
            for (int i = 0; i < tabData[b].bms.Count; i++) {
                RowItem item = tabData[b].bms[i];
                foreach (Item it in item.bmq) {
                    if (it.index == stuff[b]) {
                        // Returns the first row that holds the matching item. If none matches it
                        // returns 0, the top of the list.
                        return i;
                    }
                }
            }
            return 0;
        }

        public override bool __n3f8dd9d9956cb56088e6d414() {
            // The fade, then FinishClose.
            Tween[] tweens = { Tweener_Color.Fade(bmx, 620.0, 1949.0), null };
            tweens[1] = Tweener_Misc.Finish(bmx, () => {
                                                     FinishClose();
                                                 });
            bmx.Sequence(tweens);
            return true;
        }

        protected override void __nc4a3dbd36c98260905e4d036() {
            base.OnDestroy();
        }

        public virtual void __n8a4a1989bfd5445bb3d8419e(bool b = false) {
            int count = bmz[bna].listview.btg;
            for (int i = 0; i < count; i++) {
                LoopListViewItem2 li = bmz[bna].listview.GetShownItemByIndex(i);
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

        public virtual void OnVideo() {
            Ad.Show(Ad.Type.INCENTIVIZED, (bool result) => {
                OnVideoReward(result);
            }, (bool loading) => {
                OnAdLoading(loading);
            });
        }

        /// <summary>
        /// Exactly one tab is selected at a time. Its button is disabled so it cannot be selected
        /// twice, and the others stay clickable.
        /// </summary>
        public void OnSelectTab(int b) {
            bna = b;
            for (int i = 0; i < bmz.Length; i++) {
                if (i != bna) {
                    bmz[i].button.SetInteractions(true);
                    SetTabColor(bmz[i].button, false);
                    bmz[i].section.Destroy(true);
                }
                else {
                    bmz[i].button.SetInteractions(false);
                    SetTabColor(bmz[i].button, true);
                    bmz[i].section.Create(true);
                }
            }
            // Snaps the list to the row holding the item in use before refreshing the shown rows.
            bmz[bna].listview.SetSnapTargetItemIndex(GetSelectIndex(bna));
            OnUpdateData(true);
        }

        protected override void __n48a416c2572755bcab70aad3() {
            base.__n7d6209bf69cac27641d58d59();
            OnUpdateData();
        }

        private void FinishHide() {
            base.Destroy(true);
            OnHide();
        }

        private void OnSpecialReward(bool b) {
            if (b) 
                bmo.ip.currency.promotion.Show(117);
        }

        public int bnq(int b) {
            // The item in use on each tab, as in GetSelectIndex.
            int[] stuff = { bmo.il.indexes.ball,
                            bmo.il.indexes.skin,
                            bmo.il.indexes.song };
            for (int i = 0; i < tabData[b].bms.Count; i++) {
                RowItem item = tabData[b].bms[i];
                foreach (Item it in item.bmq) {
                    if (it.index == stuff[b]) {
                        return i;
                    }
                }
            }
            return 0;
        }

        private LoopListViewItem2 CreateListItem(LoopListView2 b, int c) {
            if (c < 0 || c >= tabData[bna].bms.Count) {
                return null;
            }
            RowItem item = tabData[bna].bms[c];
            LoopListViewItem2 li = null;
            // A type value of 0 means an item row, and any other value means a separator.
            if (item.bmp == 0) {
                li = b.NewListViewItem("reference.store.row");
                DisplayStoreRow dso = li.GetComponent<Misc.DisplayStoreRow>();
                dso.Create(true);
                dso.Clear();
                // Fills one slot for each item in the row. The row prefab must have at least four
                // elements in adk.
                for (int i = 0; i < item.bmq.Count; i++) {
                    DisplayStoreElement dse = dso.adk[i];
                    dse.Create(true);
                    dse.SetItem(item.bmq[i]);
                }
            }
            else {
                li = b.NewListViewItem("reference.store.separator");
                DisplayStoreSeparator dsp = li.GetComponent<Misc.DisplayStoreSeparator>();
                dsp.Create(true);
                dsp.SetCategory(item.bmr);
                // Separator types count from 1, so tab t maps to type t + 1.
                dsp.SetType((Misc.Item.Type)(bna + 1));
            }
            return li;
        }

        public int bns(int b) {
            int[] stuff = { bmo.il.indexes.ball, 
                            bmo.il.indexes.skin, 
                            bmo.il.indexes.song };
            // Searches from row 0, and falls back to 0 when nothing matches.
            for (int i = 0; i < tabData[b].bms.Count; i++) {
                RowItem item = tabData[b].bms[i];
                foreach (Item it in item.bmq) {
                    if (it.index == stuff[b]) {
                        return i;
                    }
                }
            }
            return 0;
        }

        protected override void __n248d9907a41d4c9b6a1b82d6() {
            base.__n7d6209bf69cac27641d58d59();
            __n8a4a1989bfd5445bb3d8419e();
        }

        private void OnVideoReward(bool b) {
            if (b) 
                bmo.ip.currency.promotion.Show(50);
        }

        private void FinishShow() {
            OnShow();
        }

        private void FinishClose() {
            Destroy(false);
            OnHide();
        }

        protected override void OnDestroy() {
            base.OnDestroy();
        }

        public override void __n88e50d1589fd65c41a18e865() {
            base.OnHide();
            Storage.SetInt("tab.index", bna);
        }

        /// <summary>
        /// Returning true means this screen animates its own opening. FinishShow runs when the
        /// fade-in ends.
        /// </summary>
        public override bool CustomShow() {
            base.Create(true);
            bna = Storage.GetInt("tab.index");
            // With no tab saved yet (a first visit), tab 2 opens.
            if (!PlayerPrefs.HasKey("tab.index")) {
                bna = 2;
            }
            OnSelectTab(bna);
            bmx.Create(true);
            // Starts fully transparent so the 0.2 s fade to 1 is visible.
            Node_Color.SetFade(bmx, 0.0);
            bmx.Sequence(Tweener_Color.Fade(bmx, 0.2, 1.0),
                         Tweener_Misc.Finish(bmx, () => {
                                                      FinishShow();
                                                  }));
            bmv.Create(true);
            // The panel starts at y 500 and settles at 350 with an elastic ease.
            Node_Position.SetPosition(bmv, 0.0, 500.0);
            bmv.Sequence(Tweener_Move.Move(bmv, 0.6, 0.0, 350.0, 0.0).SetEase(Ease.OutElastic, 0f, 0.6f));
            bmw.Create(true);
            Node_Position.SetPosition(bmw, 0.0, -230.0);
            bmw.Sequence(Tweener_Move.Move(bmw, 0.6, 0.0, 0.0, 0.0).SetEase(Ease.OutElastic, 0f, 0.6f));
            bmu.title.Create(true);
            Node_Position.SetPosition(bmu.title, 0.0, 90.0);
            bmu.title.Sequence(Tweener_Move.MoveBy(bmu.title, 0.6, 0.0, -245.0).SetEase(Ease.OutElastic, 0f, 0.6f));
            // The close button only becomes interactive once its drop-in finishes, so it cannot be
            // tapped mid-animation.
            bmt.close.Create(true);
            Node_Position.SetPosition(bmt.close, 110.0, 90.0);
            bmt.close.Sequence(Tweener_Move.MoveBy(bmt.close, 0.6, 0.0, -245.0).SetEase(Ease.OutElastic, 0f, 0.6f),
                         Tweener_Misc.Finish(bmt.close, () => {
                                                            EnableClose();
                                                        }));
            // In every test case except 2, the restored tab is overridden and tab 2 is forced.
            if (Settings.GetInstance().testCase != (Settings.TestCase)2) {
                bmz[1].section.Destroy(true);
                bmz[0].section.Create(true);
                OnSelectTab(2);
            }
            return true;
        }
    }
}
