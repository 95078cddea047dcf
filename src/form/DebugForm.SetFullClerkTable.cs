/*
 * Debug routine that unlocks every clerk and furniture set, finds every menu, then fills each open
 * store from that stock. For each non-null store it places held furniture of matching size on
 * empty map nodes, moves clerks from clerks_stock into empty kitchen and hall slots, and gives
 * every menu slot a random menu. apdat_ holds the master clerk, furniture and menu tables, and
 * p_data holds the player's lists and stores. Store parameters are recomputed once at the end.
 */
using System;
using UnityEngine;
using bririlin.unity.form;
using UnityEngine.UI;

namespace form
{
    /// <summary>
    /// デバッグメニューを表示するフォームクラス.
    /// このフォームはMainFormの子フォームである.
    /// </summary>
    public partial class DebugForm : MyFormBase
    {
        ///<summary>
        ///table ClerkState set all clerk_stock
        ///</summary>
        public void SetFullClerkTable()
        {
            //install all clerk
            for (int i = 0; i < apdat_.clerkData_.Length; i++){
                // Only clerks still in state 0 are changed and listed; clerks already in another
                // state are not added to either list here.
                if (apdat_.clerkData_[i].state_ == 0)
                {
                    apdat_.clerkData_[i].ChangeState(1);
                    //reflect the clerks list and clerk_stock list
                    if((p_data.clerks.IndexOf(new JInteger(i))) == -1){
                        // The IndexOf checks before each add keep both lists free of duplicate
                        // indexes if this runs more than once.
                        p_data.clerks.AddElement(new java.lang.JInteger(i));
                    }
                    if (p_data.clerks_stock.IndexOf(new JInteger(i)) == -1)
                    {
                        p_data.clerks_stock.AddElement(new java.lang.JInteger(i));
                    }
                }
            }
            CH_ID_ALLFIND_CLERK = 1;

            //install all furniture
            p_data.SetClerkBelongStoreId();
            for (int i = 0; i < apdat_.furnitureSet_.Length; i++)
            {
                if (apdat_.furnitureSet_[i].state_ == 0)
                {
                    apdat_.furnitureSet_[i].ChangeState(1);
                    // Only sets unlocked by this loop get 99 pieces; sets already unlocked keep
                    // their current count.
                    apdat_.furnitureSet_[i].haveNum_ = 99;
                }
            }
            CH_ID_ALLFIND_FSET = 1;

            //find the all of new menu
            for (int i = 0; i < apdat_.menu_.Length; i++){
                data.Menu.FindMenu (apdat_.menu_ [i]);
                // Every menu gets haveNum_ 50, whatever its previous state.
                apdat_.menu_ [i].haveNum_ = 50;
            }
            CH_ID_ALLFIND_MENU = 1;

            //fill the free space of each store
            for (int n = 0; n < p_data.now_store.Length; n++)
            {//if the store already hired
                // A null entry is a store that is not open, so it gets no furniture, clerks or
                // menus.
                if (p_data.now_store[n] == null)
                {//if store is out
                    continue;
                }

                data.Store store_dat = p_data.now_store[n];
                // The map is taken at the same index n as the store, so GetMaps() and now_store
                // must line up.
                game.Map map_dat = apdat_.GetMaps()[n];
                //arrange furniture
                for (int m = 0; m < map_dat.setmath_node.Length; m++)
                {//search all nodes 
                    game.SetMath node_dat = map_dat.setmath_node[m];

                    if (node_dat.furniture_set != null)
                    {//if there is furniture already
                        continue;
                    }

                    //random select the furniture matched on size among what you hold
                    int need_size = node_dat.data[5];
                    // The node's size code is turned into a setSize_ value: 0 becomes 1, 1 becomes
                    // 2, 2 becomes 4, and any other code is compared unchanged. For example, code
                    // 1 only accepts sets with setSize_ 2.
                    if (need_size == 0)
                    {
                        need_size = 1;
                    }
                    else if (need_size == 1)
                    {
                        need_size = 2;
                    }
                    else if (need_size == 2)
                    {
                        need_size = 4;
                    }
                    data.FurnitureSet select_dat = null;
                    for (int i = 0; i < apdat_.furnitureSet_.Length; i++)
                    {
                        // Each set is skipped when GameUtil.Random(100) is below 60, so one pass
                        // may pick nothing even when a fitting set is held, and that node then
                        // stays empty.
                        if (game.GameUtil.Random(100) < 60)
                        {
                            continue;
                        }
                        if (need_size == apdat_.furnitureSet_[i].setSize_ && apdat_.furnitureSet_[i].haveNum_ > 0)
                        {//match size and have
                            select_dat = apdat_.furnitureSet_[i];
                            break;
                        }
                    }
                    if (select_dat != null)
                    {//if selected
                        node_dat.SetFurnitureSet(select_dat);
                        // The count drops per placement, so the haveNum_ > 0 test stops a set once
                        // its stock runs out.
                        select_dat.haveNum_--;
                    }
                }

                //調理人を雇う（キッチン）
                for (int i = 0; i < store_dat.clerk_kitchen.Length; i++)
                {
                        // -1 marks an empty slot, and filled slots keep their clerk.
                        if (store_dat.clerk_kitchen[i] != -1) { continue; }
                        // Once the stock is empty, the remaining slots stay -1.
                        if (p_data.clerks_stock.Size() == 0) { break; }
                        
                        //雇う従業員を選別する
                        int lookCounter = 0;
                        // The first stock entry is always taken, so clerks are assigned in stock
                        // order, with kitchen slots filled before hall slots.
                        int select_index = ((java.lang.JInteger)p_data.clerks_stock.ElementAt(lookCounter)).IntValue();
                        p_data.clerks_stock.RemoveElementAt(lookCounter);

                        //情報を更新する
                        store_dat.clerk_kitchen[i] = select_index;
                        // Kitchen staff use job code 2, both in hm.AddClerk and in jobInfo_.
                        apdat_.hm.AddClerk (n, 2, select_index);
			apdat_.clerkData_[select_index].jobInfo_ = 2;
                }
                
                //従業員を雇う
                for (int i = 0; i < store_dat.clerk_hall.Length; i++)
                {
                        if (store_dat.clerk_hall[i] != -1) { continue; }
                        if (p_data.clerks_stock.Size() == 0) { break; }
                        
                        //雇う従業員を選別する
                        int lookCounter = 0;
                        int select_index = ((java.lang.JInteger)p_data.clerks_stock.ElementAt(lookCounter)).IntValue();
                        p_data.clerks_stock.RemoveElementAt(lookCounter);
                        
                        //情報を更新する
                        store_dat.clerk_hall[i] = select_index;
                        // Hall staff use job code 1.
                        apdat_.hm.AddClerk (n, 1, select_index);
			apdat_.clerkData_[select_index].jobInfo_ = 1;
                }
                
                //reflect the store each clerk belongs to
                p_data.SetClerkBelongStoreId();

                //set MenuSet
                for (int i = 0; i < store_dat.menu_set.Length; i++)
                {
                    // Each slot draws its menu independently, so the same menu can fill several
                    // slots.
                    data.Menu.SetMenuSet(store_dat, i, apdat_.menu_[game.GameUtil.Random(apdat_.menu_.Length)]);
                }
            }
                
            //recalculate the store parameters
            p_data.RefreshStoreParam();
        }
    }
}
