/*
 * Picks which guest visits a store, then handles that party's visit by sizing its order, billing
 * it and rating the store. The guest pick is static: it chooses a generation from the store's
 * popularity table, then chooses one active guest of that generation. The order size comes from
 * the leader's guest data and is deducted from the stock of the player's store at map_id. Billing
 * reads the same apdat_ menu table and writes sales back onto menus and that store, while the
 * rating rescales collected impression scores by guest or plan bounds.
 */
using java.lang;
using java.util;
using bririlin.unity.util;
using data;
namespace game {
    public partial class Human {

        /**
        * メニュー数を決定する
        * @param leader リーダー
        */
        public int DecideMenuOlderNum(int menuSet_index, Human leader) {
            // An index of -1 means there is no store, and returning here keeps menu_stock from
            // being indexed with -1.
            if (menuSet_index == -1) {
                //ストアが存在しない時は何も注文しない
                return 0;
            }
            // The stock comes from the store at this instance's map_id, while the guest data comes
            // from the leader's data_index; DecideMenu passes this as the leader, so both refer to
            // the same customer there.
            data.Store store = data.PlayerData.GetInstance().now_store[map_id];
            // The guest record is indexed by the leader's data_index, and its appetite_ feeds the
            // appetite term below.
            data.Guest guest = apdat_.guest_[leader.data_index];
            //人数を求める
            int num = 1;
            // Party size counts the leader plus every member of group.sub. A leader with no group
            // counts as 1, and a leader with two subs counts as 3.
            if (leader.group != null) {
                num += leader.group.sub.Length;
            }
            //男性は多い、女性は少ないから男性の人数
            int malenum = leader.data_index % 8;

            //集団の多さ
            int num2 = GameUtil.RateConvert(num, 1, 4, 0, HFMEM_RATE, true);
            //男性の多さ
            int num3 = GameUtil.RateConvert(malenum, 0, 7, 0, HFMEM_RATE, true);
            //食欲の多さ
            int num4 = GameUtil.RateConvert(guest.appetite_, 0, HFMEM_RATE, 0, HFMEM_RATE, true);

            //最終結果(高いほど食べます)
            int res = (40 * num2 + 20 * num3 + 40 * num4) / HFMEM_RATE + GameUtil.Random(20) - 10; //-10～10の補正

            // The weighted score goes through RateConvert with output bounds 2 and 32, then is
            // raised to twice the party size, so a party of 3 orders at least 6.
            int temp_res = GameUtil.RateConvert(res, 0, HFMEM_RATE, 2, 32, true);
            //少なくとも、お客の持ってる人数の倍は頼むようにする
            if (temp_res < num * 2)
                temp_res = num * 2;
            //注文数をストックから減らす
            store.menu_stock[menuSet_index] = main.AppData.ClampMin(store.menu_stock[menuSet_index] - temp_res, 0);
            //在庫がなくなった(初めてのときは案内)
            if (store.menu_stock[menuSet_index] == 0) {
                // CheckAlreadyEvent on the initial out-of-stock event decides which event runs.
                // The first time stock hits zero, EVENT_INIT_STOCK0 runs. Once that event has
                // already run, later sell-outs run EVENT_GUEST_MENUSTOCK0 instead.
                apdat_.ExecEvent(apdat_.CheckAlreadyEvent(main.AppData.EVENT_INIT_STOCK0) ? main.AppData.EVENT_GUEST_MENUSTOCK0 : main.AppData.EVENT_INIT_STOCK0);
            }
            // Stock is clamped at zero but the full count is still returned, so stock 4 against an
            // order of 6 leaves 0 and returns 6.
            return temp_res; ;
        }

        /**
        * @param human　注文したプレイヤー
        * @return　注文した人の合計金額
        */
        private int GetOlderIncome(Human human) {
            //保存用
            int income = 0; var menuID = 0; var earning_num = 0; string menuName = string.Empty;
            // Each older_menu entry is an int pair of menu id and quantity, and each quantity is
            // also added to that menu's sell_num_.
            for (int i = 0; i < human.older_menu.Size(); i++) {
                // Each entry is the {menu_id, num} pair that DecideMenu appends, so menu[0]
                // indexes apdat_.menu_ and menu[1] is the count billed.
                int[] menu = (int[])human.older_menu.ElementAt(i);
                //-1は空白のデータなので無視
                if (menu[0] == -1)
                    continue;
                //プレイヤーが持っているDBのメニューデータを取得する
                data.Menu material = apdat_.menu_[menu[0]];
                
                //保存用の文字列にmenu.nameを代入
                menuName = material.name_ + string.Empty;
                //メニューの値段＊数
                income += material.GetMenuPrice() * menu[1];
                //店の総売り上げ数に今のメニュー数を保存する
                earning_num += menu[1];
                //メニューの総売り上げ数を保存
                material.sell_num_ += menu[1];
                //メニューIDを保存
                menuID = material.id_;
            }
            //データに保存する
            p_data.now_store[map_id].SetSellData(menuID, menuName, earning_num);
            // SetSellData got the id and name of the last non-empty entry with the quantity summed
            // over all entries; with only empty entries it gets id 0, an empty name and 0.
            return income;
        }

        /// <summary>
        /// 来客の評価の合計から店舗評価を求めて保存する
        /// </summary>
        public void SetStoreEvaGuest() {
            // The total is summed over every slot of temp_getStoreEva. AddStoreEva writes one slot
            // per root, so a root reported twice counts only its last value.
            int total = 0;
            for (int i = 0; i < temp_getStoreEva.Length; i++)
                total += temp_getStoreEva[i];

            // Walk-in guests are scaled between their own storeEva_min_ and storeEva_max_, each
            // first converted onto 0 to 10000, while plan guests use 0 as the lower bound and the
            // plan's cap.
            if (managePlan_id_ == -1) {
                // A walk-in guest's bounds come from its own data_index, not from a leader's.
                data.Guest guest = apdat_.guest_[data_index];
                // Both bounds are moved from the 0..HFMEM_RATE scale onto the 0..10000 scale, so
                // they are compared with the total on the same scale the conversion expects.
                var min = GameUtil.RateConvert(guest.storeEva_min_, 0, HFMEM_RATE, 0, 10000, true);
                var max = GameUtil.RateConvert(guest.storeEva_max_, 0, HFMEM_RATE, 0, 10000, true);
                // The total is mapped from the guest's [min, max] window back onto 0..HFMEM_RATE.
                // With the true flag passed, as elsewhere, this stores the guest's rating of the
                // store in storeEva_guest.
                storeEva_guest = GameUtil.RateConvert(total, min, max, 0, HFMEM_RATE, true);
            } else {
                //プラン経由のお客
                data.ManagePlan mplan = apdat_.mplan_[managePlan_id_];
                // The plan's taskOpt_storeEvaMax_ is converted onto the 0..10000 scale in the same
                // way, and it serves as the only upper bound.
                var max = GameUtil.RateConvert(mplan.taskOpt_storeEvaMax_, 0, HFMEM_RATE, 0, 10000, true);
                // For plan guests the window starts at 0, so only the plan's cap shapes the
                // result.
                storeEva_guest = GameUtil.RateConvert(total, 0, max, 0, HFMEM_RATE, true);
            }
        }

        /// <summary>
        /// 来客の人物idを決める
        /// </summary>
        /// <param name="store">ストアデータ</param>
        /// <returns>人物id</returns>
        public static int GetGuestId(data.Store store) {
            // Takes the first generation entry whose second value exceeds the roll, a weighted
            // pick when those values rise in order; with no match the generation stays 0.
            int ran = GameUtil.Random(store.popular_sum);
            // The generation stays 0 when the roll is not below any entry's second value.
            int guestgene = 0;
            for (int i = 0; i < store.popular_generationAry.Size(); i++) {
                // Each entry is read as {generation, threshold}. With entries {1,30} and {2,100},
                // a roll of 25 picks generation 1 and a roll of 70 picks generation 2.
                int[] generaArray = (int[])store.popular_generationAry.ElementAt(i);
                /* 乱数が来たらこれにする */
                if (ran < generaArray[1]) {
                    // The break keeps the first matching entry, so the order of the entries
                    // decides ties.
                    guestgene = generaArray[0]; break;
                }
            }
            /* 合計を求める */
            int sum = 0;
            // Counts guests of that generation with nonzero state, so the second roll is uniform
            // among them.
            for (int i = 0; i < apdat_.guest_.Length; i++) {
                data.Guest cguest = apdat_.guest_[i];
                // A guest counts as available when state_ is nonzero, and the second loop must use
                // this same test so the roll lands inside the counted set.
                if (cguest.generation_ == guestgene && cguest.state_ != 0) {
                    sum++;
                }
            }
            // The roll picks a position among the sum matching guests; the next loop turns that
            // position back into an array index.
            int guesttgt = GameUtil.Random(sum);
            // Counts the target down over matching guests and returns the array index reached; if
            // none match, 0 is returned.
            for (int i = 0; i < apdat_.guest_.Length; i++) {
                // The second pass uses the same filter as the counting pass, so position k here is
                // the k-th guest counted above.
                data.Guest cguest = apdat_.guest_[i];
                if (cguest.generation_ == guestgene && cguest.state_ != 0) {
                    /* 0 になったらこれにする */
                    if (guesttgt == 0) {
                        // The index returned is a position in apdat_.guest_, the same kind of
                        // index that DecideMenuOlderNum reads as data_index.
                        return i;
                    }
                    /* 他はカウントを減らす */
                    guesttgt--;
                }
            }

            //見つからない場合
            return 0;
        }
    
        /// <summary>
        /// 吹き出しの文字の幅（1文字12ドット）
        /// </summary>
        private static int[][] MakeFukidashiMessageLen() {
            // The jagged array has one row per message group of ef_fukiMessage, with matching row
            // lengths.
            int[][] len = new int[ef_fukiMessage.Length][];
            for (int i = 0; i < ef_fukiMessage.Length; i++) {
                len[i] = new int[ef_fukiMessage[i].Length];
                for (int j = 0; j < ef_fukiMessage[i].Length; j++) {
                    // The width is the character count times 12 dots, so a 5-character message
                    // gives 60.
                    len[i][j] = ef_fukiMessage[i][j].Length * 12;
                }
            }
            return len;
        }

        public int GetSeb() {
            return seb;
        }

        /// <summary>
        /// 担当のテーブル(料理)がないか
        /// </summary>
        public bool ChClerkTargetSmIndexSize() {
            // Every clerk case calls this before reading element 0 of clerk_targetSmIndex, and
            // falls back to idle when it returns true.
            return clerk_targetSmIndex.Size() == 0;
        }

        /// <summary>
        /// 店舗評価を項目ごとに受け取る
        /// </summary>
        public void AddStoreEva(int eva, int root, int parsent) {
            // The root argument picks the slot, and a later call with the same root replaces the
            // earlier score. SetStoreEvaGuest sums these slots.
            temp_getStoreEva[root] = eva;
            // The percentage is stored in a parallel array at the same root index.
            temp_getStoreEvaParsent[root] = parsent;
        }

        /// <summary>
        /// スクリーン上で from から to へ向かう向きにする
        /// 0 右上, 1 右下, 2 左下, 3 左上
        /// </summary>
        public static void SetDirect(Human human, int[] to, int[] from) {
            // The direction is taken from to minus from. For to {5,3} and from {2,1}, dx is 3 and
            // dy is 2.
            int dx = to[0] - from[0];
            int dy = to[1] - from[1];
            // When the two points are the same, direct keeps its previous value.
            if (dx == 0 && dy == 0) {
                return;
            }
            // A positive dy gives 0 when dx is zero or positive, and 3 otherwise; the example
            // above gives 0.
            if (dy > 0) {
                human.direct = (dx >= 0) ? 0 : 3;
            } else if (dy < 0) {
                // When dy is zero or negative, a positive dx gives 1 and anything else gives 2.
                // For example, to {1,1} from {2,1} gives 2.
                human.direct = (dx > 0) ? 1 : 2;
            } else {
                human.direct = (dx > 0) ? 1 : 2;
            }
        }

        /// <summary>
        /// 仕事を終えた店員の次の行動を決める
        /// </summary>
        public bool Proc_decideClerkAct() {
            // Only hall clerks choose between the register and idle. Every other job_info goes to
            // kitchen idle.
            if (job_info == HumanManager.HMCLERK_INDEX_HALL) {
                Map map = apdat_.GetMaps()[map_id];
                bool regi = false;
                // The register is an option only while customers are queued in ps_regi.
                if (map.ps_regi.Size() > 0) {
                    regi = true;
                    // レジにもう店員がいれば任せる
                    Vector clerks = apdat_.hm.GetClerks_s(map_id);
                    for (int i = 0; i < clerks.Size(); i++) {
                        Human clerk = (Human)clerks.ElementAt(i);
                        // Another clerk in any of the three register states already covers the
                        // queue, so this clerk idles instead.
                        if (clerk != this && (clerk.state == STATE_REST_C_MOVE_REGI || clerk.state == STATE_REST_C_WAIT_REGI || clerk.state == STATE_REST_C_REGI)) {
                            regi = false;
                            break;
                        }
                    }
                }
                if (regi) {
                    AddCommandChangeState(STATE_REST_C_MOVE_REGI);
                } else {
                    AddCommandChangeState(STATE_REST_C_IDLE);
                }
            } else {
                AddCommandChangeState(STATE_REST_CK_IDLE);
            }
            // The method returns true on every path.
            return true;
        }

        /// <summary>
        /// 店のメニューから１品決めて注文に積む
        /// </summary>
        private int DecideMenu() {
            // p_data is reassigned at the start of ProcNextStateInit, which is the only caller
            // shown, so this reads the current player store.
            data.Store store = p_data.now_store[map_id];
            if (decideMenu_v.Size() > 0) {
                // decideMenu_v is a reused field, so it is emptied before each pick to drop
                // candidates from the last call.
                decideMenu_v.RemoveAllElements();
            }
            // 在庫のあるメニューから選ぶ
            for (int i = 0; i < store.menu_set.Length; i++) {
                if (store.menu_set[i] == 99) continue;
                if (store.menu_stock[i] <= 0) continue;
                // Slot indexes are stored, not menu ids, because menu_stock and menu_set share
                // this index.
                decideMenu_v.AddElement(new JInteger(i));
            }
            if (decideMenu_v.Size() == 0) {
                // A return of -1 means no slot has stock left. The STATE_REST_OLDER case then
                // sends the customer to force return.
                return -1;
            }
            // The slot is chosen uniformly among the slots that still have stock.
            int menuSet_index = ((JInteger)decideMenu_v.ElementAt(GameUtil.Random(decideMenu_v.Size()))).IntValue();
            int menu_id = store.menu_set[menuSet_index];
            // The order size is computed and deducted from stock here, using this customer as the
            // leader.
            int num = DecideMenuOlderNum(menuSet_index, this);
            // The pair appended here is what GetOlderIncome bills and what STATE_REST_EATING reads
            // through LastElement.
            older_menu.AddElement(new int[] { menu_id, num });
            return menu_id;
        }

        /// <summary>
        /// テーブルの店員側の動線ノードへ向かう
        /// </summary>
        private bool SetRouteToTable(Map map, SetMath sm) {
            if (sm.toTable_node == null) return false;
            // At most the first two entry nodes are tried, in order, and the first one that starts
            // a route wins.
            for (int i = 0; i < 2 && i < sm.toTable_node.Length; i++) {
                MoveNode mn = sm.toTable_node[i];
                // A node without outgoing edges cannot start a route, so it is skipped.
                if (mn.edges_to.Size() == 0) continue;
                if (apdat_.hm.SetRouteStart(map, this, mn, MoveNode.LINE_MOVE)) {
                    // The chosen node is remembered; STATE_REST_C_DISH_CARRY_FINISH compares it
                    // with toTable_node[0] to pick the clerk's facing.
                    use_tableEntranceNode = mn;
                    // SetRouteEnd runs only after SetRouteStart has succeeded.
                    apdat_.hm.SetRouteEnd(map, this);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 厨房の指定オプションのノードへ向かう
        /// </summary>
        private bool SetRouteToKitchen(Map map, int option) {
            Vector nodes = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN, false);
            MoveNode target = null;
            for (int i = 0; i < nodes.Size(); i++) {
                MoveNode mn = (MoveNode)nodes.ElementAt(i);
                // The first kitchen node whose option bits pass BitUtil.Check with the requested
                // option is used. The seasoning case passes 2048 and the carry case passes 16.
                if (BitUtil.Check(mn.option, option)) {
                    target = mn;
                    break;
                }
            }
            // When no node matches, the first kitchen node is used, so the cook still moves if any
            // kitchen node exists.
            if (target == null && nodes.Size() > 0) {
                target = (MoveNode)nodes.ElementAt(0);
            }
            if (target == null) return false;
            // False is returned without queuing a route end. The two kitchen cases queue their
            // remaining commands whatever this returns.
            if (!apdat_.hm.SetRouteStart(map, this, target, MoveNode.LINE_MOVE)) return false;
            apdat_.hm.SetRouteEnd(map, this);
            return true;
        }

        /// <summary>
        /// ステートが変わった時の初期処理（コマンドを積む）
        /// SCR_PROC_NEXTSTATE_INIT からも呼ばれ、false を返す間はそのコマンドが残る
        /// </summary>
        public bool ProcNextStateInit() {
            Map map = apdat_.GetMaps()[map_id];
            // A missing map returns true, which ends the init command instead of retrying it.
            if (map == null) return true;
            // p_data is refreshed on every call before any case runs, because DecideMenu and the
            // order-taking case read the store through it.
            p_data = PlayerData.GetInstance();
            // sm can be null, so each customer case that uses the table checks it first and skips
            // its setup when it is null.
            SetMath sm = use_tableSetMath;
            switch (state) {
                //------------------------------------------
                //  お客
                //------------------------------------------
                case STATE_REST_MOVE_SEAT: {
                    // 席が決まった
                    PlayerData.CustomerGetStoreEva(PlayerData.GETEVA_TYPE_SIT, this);
                    break;
                }
                case STATE_REST_OLDER_YET: {
                    // メニューを見て選んでから店員を呼ぶ
                    if (sm == null) break;
                    // The table shows the selecting state now. The change to the calling state is
                    // queued, so a clerk is called only after the queued commands reach that
                    // point.
                    sm.ChangeState(SetMath.STATE_SELECT);
                    Proc_ready();
                    AddCommandSetMathChageState(sm.index, SetMath.STATE_CALL);
                    // The bubble chance compares a roll up to EF_FUKIRATE_MAX with ef_fukiRate[4],
                    // then picks a random message from group 4. Groups 13, 29, 30 and 32 below use
                    // the same pattern.
                    if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[4]) {
                        AddCommandFukidashi(0, 4, GameUtil.Random(ef_fukiMessage[4].Length));
                    }
                    AddCommandIdle(IDLE_YETOLDER);
                    break;
                }
                case STATE_REST_OLDER: {
                    // 注文（店員がテーブルに来た）
                    if (sm == null) break;
                    // The table moves to the dish-waiting state before the menu pick. If the pick
                    // fails, the force-return case finishes the dish and frees the table while
                    // this customer still holds it.
                    sm.ChangeState(SetMath.STATE_WAITDISH);
                    int menu_id = DecideMenu();
                    if (menu_id == -1) {
                        AddCommandChangeState(STATE_REST_FORCERETURN);
                        break;
                    }
                    // OlderDish registers the chosen menu for this table at the store on map_id.
                    apdat_.hm.OlderDish(map_id, sm.index, menu_id);
                    PlayerData.CustomerGetStoreEva(PlayerData.GETEVA_TYPE_OLDER, this);
                    AddCommandFukidashi(0, 2, GameUtil.Random(ef_fukiMessage[2].Length));
                    int chairId = GetChairId();
                    // Chair 0 uses the front hand-up pose, and any other chair uses the back pose.
                    AddCommandChangeSeb(chairId == 0 ? SEB_H_SIT_HANDUP_FRONT : SEB_H_SIT_HANDUP_BACK);
                    AddCommandWait(SEB_C_BOW_ANIME[2]);
                    AddCommandBaseSit(chairId);
                    AddCommandIdle(IDLE_OLDER);
                    break;
                }
                case STATE_REST_WAITCOOK: {
                    // 料理待ち
                    AddCommandBaseSit(GetChairId());
                    AddCommandIdle(IDLE_YETDISH);
                    break;
                }
                case STATE_REST_EATING: {
                    // 料理が来た
                    if (sm == null) break;
                    sm.ChangeState(SetMath.STATE_EATING);
                    apdat_.hm.FinishDish(map_id, sm.index);
                    PlayerData.CustomerGetStoreEva(PlayerData.GETEVA_TYPE_DISH, this);
                    // The dish shown is the menu of the last order entry. If there are no orders,
                    // menu_id stays -1, and neither the leader nor the subs register table
                    // options.
                    int menu_id = -1;
                    if (older_menu.Size() > 0) {
                        menu_id = ((int[])older_menu.LastElement())[0];
                    }
                    if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[13]) {
                        AddCommandFukidashi(0, 13, GameUtil.Random(ef_fukiMessage[13].Length));
                    }
                    dish_num = 1;
                    AddCommandFlagOn(FLG_EATING);
                    if (menu_id != -1) {
                        // The leader's dish is registered with a delay of 0.
                        AddCommandRegistTableOpt(SetMath.FLG_TABLEOPT, menu_id, group_older, GetChairId(), GetSeatMax(), GetSeatIndex(), 0, sm.index);
                    }
                    AddCommandEat(EAT_START);
                    if (group != null) {
                        for (int i = 0; i < group.sub.Length; i++) {
                            Human h = group.sub[i];
                            h.dish_num = 1;
                            h.AddCommandFlagOn(FLG_EATING);
                            if (menu_id != -1) {
                                // Each sub's dish is delayed by DISH_INTERVAL times (i + 1), so
                                // the first sub is one interval after the leader and the second is
                                // two intervals after.
                                h.AddCommandRegistTableOpt(SetMath.FLG_TABLEOPT, menu_id, h.group_older, h.GetChairId(), h.GetSeatMax(), h.GetSeatIndex(), DISH_INTERVAL * (i + 1), sm.index);
                            }
                            h.AddCommandEat(EAT_START);
                        }
                    }
                    break;
                }
                case STATE_REST_MOVE_REGI: {
                    // 食べ終わってレジへ
                    dish_num = 0;
                    // The eating flag is cleared at once, not through a queued command, for the
                    // leader here and for each sub below.
                    flag_ = BitUtil.Off(flag_, FLG_EATING);
                    if (sm != null) {
                        sm.Proc_deleteDishParam();
                    }
                    if (group != null) {
                        for (int i = 0; i < group.sub.Length; i++) {
                            Human h = group.sub[i];
                            // A sub's script is cleared before the move is queued, which drops any
                            // pending eating commands.
                            h.ClearScript();
                            h.dish_num = 0;
                            h.flag_ = BitUtil.Off(h.flag_, FLG_EATING);
                            h.AddCommandMoveSubPart();
                        }
                    }
                    Proc_registPartChair(this);
                    AddCommandPartChairGroup();
                    // The customer walks to the first customer register node by its id. If there
                    // is none, no move is queued, but the state still advances.
                    Vector regi = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_REGI_CUSTOMER, false);
                    if (regi.Size() > 0) {
                        AddCommandMoveSearch(((MoveNode)regi.ElementAt(0)).data[MoveNode.INFO_ID], MoveNode.LINE_MOVE);
                    }
                    AddCommandChangeNextState();
                    break;
                }
                case STATE_REST_REGI: {
                    // 会計待ち（店員が会計して帰らせる）
                    AddCommandChangeSeb(0);
                    break;
                }
                case STATE_REST_RETURN: {
                    flag_ = BitUtil.Off(flag_, FLG_EATING);
                    Proc_return();
                    break;
                }
                case STATE_REST_FORCERETURN: {
                    // The dish is finished and the table freed only while this customer still
                    // holds the table, so a table already given to someone else is left alone.
                    if (sm != null && sm.GetUsingCustomer() == this) {
                        apdat_.hm.FinishDish(map_id, sm.index);
                        sm.ChangeState(SetMath.STATE_FREE);
                    }
                    flag_ = BitUtil.Off(flag_, FLG_EATING);
                    Proc_forceReturn();
                    break;
                }
                case STATE_REST_SUB_WALK_STOREOUT: {
                    AddCommandMoveSubStoreOut();
                    break;
                }
                case STATE_REST_SUB_WALK_STOREIN: {
                    AddCommandMoveSubStoreIn();
                    break;
                }
                //------------------------------------------
                //  店員（ホール）
                //------------------------------------------
                case STATE_REST_C_IDLE: {
                    if (clerk_targetSmIndex.Size() > 0) {
                        // Entering idle drops all assigned tables and clears the tray and memo
                        // flags, so later cases start from an empty target list.
                        clerk_targetSmIndex.RemoveAllElements();
                    }
                    flag_ = BitUtil.Off(flag_, FLG_TRAY_DISH | FLG_TRAY_WATER | FLG_TRAY_NOTHING | FLG_C_MEMO);
                    AddCommandIdleClerk(IDLE_CLERK_CUSTOMER);
                    break;
                }
                case STATE_REST_C_GET_OLDER: {
                    // 呼ばれたテーブルへ
                    if (ChClerkTargetSmIndexSize()) {
                        AddCommandChangeState(STATE_REST_C_IDLE);
                        break;
                    }
                    // The first assigned index selects the table in map.setmath_node.
                    SetMath target = map.setmath_node[((JInteger)clerk_targetSmIndex.ElementAt(0)).IntValue()];
                    if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[29]) {
                        AddCommandFukidashi(0, 29, GameUtil.Random(ef_fukiMessage[29].Length));
                    }
                    // If the clerk cannot route to the table, it goes to idle, and the idle case
                    // then clears the target list.
                    if (!SetRouteToTable(map, target)) {
                        AddCommandChangeState(STATE_REST_C_IDLE);
                        break;
                    }
                    AddCommandChangeState(STATE_REST_C_OLDER);
                    break;
                }
                case STATE_REST_C_OLDER: {
                    // 注文を取る
                    if (ChClerkTargetSmIndexSize()) {
                        AddCommandChangeState(STATE_REST_C_IDLE);
                        break;
                    }
                    SetMath target = map.setmath_node[((JInteger)clerk_targetSmIndex.ElementAt(0)).IntValue()];
                    // The customer is looked up here, but the table is set to the dish-waiting
                    // state even when no customer holds it.
                    Human customer = target.GetUsingCustomer();
                    target.ChangeState(SetMath.STATE_WAITDISH);
                    if (customer != null) {
                        data.Store store = p_data.now_store[map_id];
                        // The hall rating and its percentage are copied from the store into the
                        // customer at the moment the order is taken.
                        customer.eva_hall = store.eva_hall;
                        customer.eva_hall_parsent = store.eva_hall_parsent;
                        customer.ClearScript();
                        // The customer's script is cleared and its state advanced at once, which
                        // moves the customer on without waiting for its queued idle.
                        customer.ChangeNextState();
                    }
                    AddCommandChangeSeb(SEB_C_BOW);
                    AddCommandBow();
                    AddCommandFlagOn(FLG_C_MEMO);
                    AddCommandChangeSeb(SEB_C_MEMO);
                    AddCommandWait(CLERK_OLDER_WAIT);
                    AddCommandFlagOff(FLG_C_MEMO);
                    AddCommandChangeSeb(0);
                    AddCommandClerkAddExp(PlayerData.ADDEXPTYPE_HALL_OLDER);
                    // DecideClerkAct is queued last, so the clerk picks a register or idle only
                    // after the bow, memo wait and experience gain.
                    AddCommandDecideClerkAct();
                    break;
                }
                case STATE_REST_C_DISH_CARRY_PRI: {
                    // 配膳口へ料理を取りに行く
                    Vector get_array = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_DISH_GET, false);
                    // If there is no pickup node or no route, the clerk skips the move but still
                    // turns, waits and goes on to carry.
                    if (get_array.Size() > 0 && apdat_.hm.SetRouteStart(map, this, (MoveNode)get_array.ElementAt(0), MoveNode.LINE_MOVE)) {
                        apdat_.hm.SetRouteEnd(map, this);
                    }
                    AddCommandChangeDirect(2);
                    AddCommandWaitStop(WAIT_CAFINI_PRI);
                    AddCommandChangeState(STATE_REST_C_DISH_CARRY);
                    break;
                }
                case STATE_REST_C_DISH_CARRY: {
                    // 料理を持って先頭のテーブルへ
                    if (ChClerkTargetSmIndexSize()) {
                        AddCommandChangeState(STATE_REST_C_IDLE);
                        break;
                    }
                    for (int i = 0; i < clerk_targetSmIndex.Size(); i++) {
                        // Every assigned table is marked as carrying, not only the first one.
                        apdat_.hm.ChageDishState(map_id, ((JInteger)clerk_targetSmIndex.ElementAt(i)).IntValue(), HumanManager.DISH_STATE_CARRY);
                    }
                    flag_ = BitUtil.On(flag_, FLG_TRAY_DISH);
                    SetMath target = map.setmath_node[((JInteger)clerk_targetSmIndex.ElementAt(0)).IntValue()];
                    // An unreachable table is dropped and the same state is entered again to try
                    // the next one. When the list runs out, the guard sends the clerk to idle.
                    if (!SetRouteToTable(map, target)) {
                        clerk_targetSmIndex.RemoveElementAt(0);
                        AddCommandChangeState(STATE_REST_C_DISH_CARRY);
                        break;
                    }
                    AddCommandChangeState(STATE_REST_C_DISH_CARRY_FINISH);
                    break;
                }
                case STATE_REST_C_DISH_CARRY_FINISH: {
                    // テーブルに料理を置く
                    if (ChClerkTargetSmIndexSize()) {
                        AddCommandChangeState(STATE_REST_C_IDLE);
                        break;
                    }
                    SetMath target = map.setmath_node[((JInteger)clerk_targetSmIndex.ElementAt(0)).IntValue()];
                    // The table is removed before the check further down, so that check counts
                    // only the tables still to serve.
                    clerk_targetSmIndex.RemoveElementAt(0);
                    Human customer = target.GetUsingCustomer();
                    // Only a customer still waiting for food is advanced. Otherwise the dish is
                    // finished for the table.
                    if (customer != null && customer.state == STATE_REST_WAITCOOK) {
                        customer.ClearScript();
                        customer.ChangeNextState();
                    } else {
                        apdat_.hm.FinishDish(map_id, target.index);
                    }
                    // The clerk faces 2 when it arrived through the table's first entry node, and
                    // 0 otherwise.
                    AddCommandChangeDirect(use_tableEntranceNode == target.toTable_node[0] ? 2 : 0);
                    if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[30]) {
                        AddCommandFukidashi(0, 30, GameUtil.Random(ef_fukiMessage[30].Length));
                    }
                    AddCommandWaitStop(WAIT_CAFINI_AFTER);
                    AddCommandClerkAddExp(PlayerData.ADDEXPTYPE_HALL_CARRY);
                    // While tables remain, the clerk goes back to carrying; once none remain, the
                    // tray flag is cleared and the next action is chosen.
                    if (clerk_targetSmIndex.Size() > 0) {
                        AddCommandChangeState(STATE_REST_C_DISH_CARRY);
                    } else {
                        AddCommandFlagOff(FLG_TRAY_DISH);
                        AddCommandDecideClerkAct();
                    }
                    break;
                }
                case STATE_REST_C_MOVE_PERFORMANCE:
                case STATE_REST_C_PRIPARE_PERFORMANCE:
                case STATE_REST_C_PERFORMANCE: {
                    // パフォーマンスの指示は出ないので待機へ戻す
                    AddCommandChangeState(STATE_REST_C_IDLE);
                    break;
                }
                case STATE_REST_C_MOVE_REGI: {
                    // レジへ
                    Vector regi = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_REGI_CLERK, false);
                    // With no clerk register node or no route to it, the clerk goes idle instead
                    // of waiting.
                    if (regi.Size() == 0 || !apdat_.hm.SetRouteStart(map, this, (MoveNode)regi.ElementAt(0), MoveNode.LINE_MOVE)) {
                        AddCommandChangeState(STATE_REST_C_IDLE);
                        break;
                    }
                    apdat_.hm.SetRouteEnd(map, this);
                    AddCommandChangeDirect(2);
                    AddCommandChangeState(STATE_REST_C_WAIT_REGI);
                    break;
                }
                case STATE_REST_C_WAIT_REGI: {
                    // 列の先頭のお客が来るまで待つ（来ると STATE_REST_C_REGI にされる）
                    if (state_index == 0) {
                        state_index = 1;
                        AddCommandChangeSeb(SEB_C_STOP);
                        AddCommandProcNextStateInit();
                        return true;
                    }
                    // The clerk keeps waiting while customers are queued or any table is in the
                    // register state.
                    bool wait = map.ps_regi.Size() > 0;
                    for (int i = 0; !wait && i < map.setmath_node.Length; i++) {
                        if (map.setmath_node[i].state == SetMath.STATE_REGI) wait = true;
                    }
                    if (wait) {
                        // Returning false keeps the queued init command, so this test runs again
                        // until nothing is left to bill.
                        return false;
                    }
                    AddCommandChangeSeb(0);
                    AddCommandChangeState(STATE_REST_C_IDLE);
                    break;
                }
                case STATE_REST_C_REGI: {
                    // 会計
                    Human customer = null;
                    if (map.ps_regi.Size() > 0) {
                        customer = (Human)map.ps_regi.ElementAt(0);
                    }
                    if (customer == null) {
                        // With an empty queue, the clerk goes back to waiting rather than billing.
                        AddCommandChangeState(STATE_REST_C_WAIT_REGI);
                        break;
                    }
                    // Billing reads the customer's order list but writes the sales to the store at
                    // this clerk's map_id.
                    int income = GetOlderIncome(customer);
                    if (customer.use_tableSetMath != null && customer.use_tableSetMath.GetUsingCustomer() == customer) {
                        // The table is freed only if the customer still holds it.
                        customer.use_tableSetMath.ChangeState(SetMath.STATE_FREE);
                    }
                    // The guest's store rating is computed before the register-type evaluation
                    // call is made for the same customer.
                    customer.SetStoreEvaGuest();
                    PlayerData.CustomerGetStoreEva(PlayerData.GETEVA_TYPE_REGI, customer);
                    AddCommandChangeDirect(2);
                    AddCommandChangeSeb(SEB_H_REGI);
                    AddCommandRegi(true);
                    // The income is queued as a money command for this map, while the income
                    // effect is added at once with SEB_H_REGI_ANIME[2] as its length.
                    AddCommandMoney(income, map_id, -1, 0);
                    apdat_.AddEffectIncome(map_id, screen_pos[0], screen_pos[1], income, SEB_H_REGI_ANIME[2]);
                    AddCommandChangeSeb(SEB_C_BOW);
                    AddCommandBow();
                    AddCommandChangeSeb(0);
                    // The customer's id is passed, so the customer's state is advanced after the
                    // clerk's bow.
                    AddCommandChangeNextState(customer.id);
                    AddCommandClerkAddExp(PlayerData.ADDEXPTYPE_HALL_REGI);
                    // After billing, the clerk waits for the next customer in the queue.
                    AddCommandChangeState(STATE_REST_C_WAIT_REGI);
                    break;
                }
                //------------------------------------------
                //  店員（厨房）
                //------------------------------------------
                case STATE_REST_CK_IDLE: {
                    if (clerk_targetSmIndex.Size() > 0) {
                        clerk_targetSmIndex.RemoveAllElements();
                    }
                    // Kitchen clerks whose job is HMCLERK_INDEX_KITCHEN_COMMAND idle with
                    // IDLE_KITCHEN_TRIAL, and all other kitchen clerks use IDLE_KITCHEN.
                    AddCommandIdleKitchen(job_info == HumanManager.HMCLERK_INDEX_KITCHEN_COMMAND ? IDLE_KITCHEN_TRIAL : IDLE_KITCHEN);
                    break;
                }
                case STATE_REST_CK_SEASONING: {
                    // 調理の仕上げ
                    if (ChClerkTargetSmIndexSize()) {
                        AddCommandChangeState(STATE_REST_CK_IDLE);
                        break;
                    }
                    // The table index is read but not removed, so the same index stays at the head
                    // of the list.
                    int table = ((JInteger)clerk_targetSmIndex.ElementAt(0)).IntValue();
                    // The cook heads for the kitchen node matching option 2048, or for the first
                    // kitchen node if none matches.
                    SetRouteToKitchen(map, 2048);
                    AddCommandChangeDirect(2);
                    if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[32]) {
                        AddCommandFukidashi(0, 32, GameUtil.Random(ef_fukiMessage[32].Length));
                    }
                    AddCommandChangeSeb(SEB_CK_KITANIME00, SEB_OPT_KITA_FLYPAN);
                    // The cooking wait is 40 plus GameUtil.Random(20).
                    AddCommandWait(GameUtil.Random(20) + 40);
                    AddCommandChangeSeb(0);
                    AddCommandChangeDishState(table, HumanManager.DISH_STATE_COOKFINISH_INKITCHEN_SEASONING2);
                    // Every kitchen clerk on this map may show a group 33 bubble, at half of that
                    // group's usual rate.
                    AddCommandKitAllFukidashi(0, 33, GameUtil.Random(ef_fukiMessage[33].Length), map_id, ef_fukiRate[33] / 2);
                    AddCommandClerkAddExp(PlayerData.ADDEXPTYPE_KITCHEN);
                    AddCommandDecideClerkAct();
                    break;
                }
                case STATE_REST_CK_CARRYDISH: {
                    // できた料理を配膳口へ
                    if (ChClerkTargetSmIndexSize()) {
                        AddCommandChangeState(STATE_REST_CK_IDLE);
                        break;
                    }
                    int table = ((JInteger)clerk_targetSmIndex.ElementAt(0)).IntValue();
                    // The carry case targets the kitchen node matching option 16, with the same
                    // fallback to the first kitchen node.
                    SetRouteToKitchen(map, 16);
                    AddCommandChangeDirect(2);
                    AddCommandChangeSeb(SEB_CK_HAND);
                    AddCommandWait(10);
                    AddCommandChangeSeb(0);
                    AddCommandChangeDishState(table, HumanManager.DISH_STATE_COOKFINISH_INFLOOR);
                    AddCommandDecideClerkAct();
                    break;
                }
            }
            // Every case that breaks returns true here; only the register wait returns false.
            return true;
        }
    }
}
