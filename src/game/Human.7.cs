/*
 * Picks which guest visits a store, then handles that party's visit by sizing its order, billing
 * it and rating the store. The guest pick is static: it chooses a generation from the store's
 * popularity table, then chooses one active guest of that generation. The order size comes from
 * the leader's guest data and is deducted from the stock of the player's store at map_id. Billing
 * reads the same apdat_ menu table and writes sales back onto menus and that store, while the
 * rating rescales collected impression scores by guest or plan bounds.
 */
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
            data.Store store = data.PlayerData.GetInstance().now_store[map_id];
            data.Guest guest = apdat_.guest_[leader.data_index];
            //人数を求める
            int num = 1;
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
            int total = 0;
            for (int i = 0; i < temp_getStoreEva.Length; i++)
                total += temp_getStoreEva[i];

            // Walk-in guests are scaled between their own storeEva_min_ and storeEva_max_, each
            // first converted onto 0 to 10000, while plan guests use 0 as the lower bound and the
            // plan's cap.
            if (managePlan_id_ == -1) {
                data.Guest guest = apdat_.guest_[data_index];
                var min = GameUtil.RateConvert(guest.storeEva_min_, 0, HFMEM_RATE, 0, 10000, true);
                var max = GameUtil.RateConvert(guest.storeEva_max_, 0, HFMEM_RATE, 0, 10000, true);
                storeEva_guest = GameUtil.RateConvert(total, min, max, 0, HFMEM_RATE, true);
            } else {
                //プラン経由のお客
                data.ManagePlan mplan = apdat_.mplan_[managePlan_id_];
                var max = GameUtil.RateConvert(mplan.taskOpt_storeEvaMax_, 0, HFMEM_RATE, 0, 10000, true);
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
            int guestgene = 0;
            for (int i = 0; i < store.popular_generationAry.Size(); i++) {
                int[] generaArray = (int[])store.popular_generationAry.ElementAt(i);
                /* 乱数が来たらこれにする */
                if (ran < generaArray[1]) {
                    guestgene = generaArray[0]; break;
                }
            }
            /* 合計を求める */
            int sum = 0;
            // Counts guests of that generation with nonzero state, so the second roll is uniform
            // among them.
            for (int i = 0; i < apdat_.guest_.Length; i++) {
                data.Guest cguest = apdat_.guest_[i];
                if (cguest.generation_ == guestgene && cguest.state_ != 0) {
                    sum++;
                }
            }
            int guesttgt = GameUtil.Random(sum);
            // Counts the target down over matching guests and returns the array index reached; if
            // none match, 0 is returned.
            for (int i = 0; i < apdat_.guest_.Length; i++) {
                data.Guest cguest = apdat_.guest_[i];
                if (cguest.generation_ == guestgene && cguest.state_ != 0) {
                    /* 0 になったらこれにする */
                    if (guesttgt == 0) {
                        return i;
                    }
                    /* 他はカウントを減らす */
                    guesttgt--;
                }
            }

            //見つからない場合
            return 0;
        }
    }
}
