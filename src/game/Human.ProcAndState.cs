/*
 * Drives the state logic of a Human in the game: kitchen idle routines, study idle, customer and
 * clerk departure, seat choice, performance setup, clerk shift start and end, cooking-appliance
 * task updates, and state transitions. Most Proc_ methods do not act at once. They queue commands
 * through AddCommand* and set routes through apdat_.hm.SetRouteStart followed by SetRouteEnd, and
 * the per-frame script runner plays those commands later. Shared state includes the map fetched by
 * map_id, flag_ bits, the group leader and sub members, and PlayerData counters. Idle routines end
 * by queuing their own idle command again, so they repeat until the script is cleared. ChangeState
 * must be used for transitions because it resets the per-state counters and runs the new state's
 * init.
 */
using System;
using bririlin.unity;
using java.lang;
using java.util;
using bririlin.unity.util;
using bririlin.unity.m3d4;
using bririlin.unity.m3d4.util3d;
using UnityEngine;
using main;
using data;
namespace game {
    public partial class Human {
        // kitchenの待機
        public bool Proc_idleKitchen(int idle_mode) {
            // The mode is stored so later idle passes and other code can see which kitchen idle
            // table this clerk is using.
            clerk_idleMode = idle_mode;
            // Experience is requested with 0 before any commands are queued, so it happens once
            // per idle pass whatever animation is picked.
            PlayerData.GetInstance().GetExp(this, 0);
            // A base wait of Random(10) plus 10 is queued first, so every idle pass starts with
            // this pause before the chosen animation.
            AddCommandWait(GameUtil.Random(10) + 10);
            int r;
            int idle_anime_index = 0;
            // Each IDLE_PARAM_KITCHEN row holds rising cumulative thresholds, and its last entry
            // is the bound for the draw. For example, with a row of 40, 60, 100 and r = 50, the
            // loop below stops at index 1 because 50 < 60.
            r = GameUtil.Random(IDLE_PARAM_KITCHEN[idle_mode][IDLE_PARAM_KITCHEN[idle_mode].Length - 1]);
            idle_anime_index = 0;
            // The loop stops at the first threshold greater than r. That index selects the
            // animation branch below.
            for (; idle_anime_index < IDLE_PARAM_KITCHEN[idle_mode].Length; idle_anime_index++) {
                if (r < IDLE_PARAM_KITCHEN[idle_mode][idle_anime_index]) {
                    break;
                }
            }
            // Index 0 only adds an extra wait and queues no movement.
            if (idle_anime_index == 0) {
                AddCommandWait(GameUtil.Random(30) + 20);
            }
            else if (idle_anime_index == 1) {
                // Branches 1 through 7 share one pattern: scan the kitchen nodes and take the
                // first one whose option bit matches and whose route can be started. Branches 1
                // and 2 test raw bits 1 and 2, and only move the clerk.
                Map map = apdat_.GetMaps()[map_id];
                Vector tmp_route = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN, true);
                bool ret = false;
                if (tmp_route.Size() == 0) {
                    ret = false;
                }
                for (int j = 0; j < tmp_route.Size(); j++) {
                    MoveNode tmp_mn = (MoveNode)tmp_route.ElementAt(j);
                    // Nodes without the wanted option bit are skipped. Only matching kitchen spots
                    // count as destinations.
                    if (!BitUtil.Check(tmp_mn.option, 1)) {
                        continue;
                    }
                    // If no route can be built from the current position to this node, the next
                    // matching node is tried.
                    ret = apdat_.hm.SetRouteStart(map, this, tmp_mn, MoveNode.LINE_MOVE);
                    if (!ret) {
                        continue;
                    }
                    // The route is closed only after a start succeeds, and the loop breaks, so at
                    // most one route is queued per pass.
                    apdat_.hm.SetRouteEnd(map, this, 1);
                    break;
                }
            }
            else if (idle_anime_index == 2) {
                Map map = apdat_.GetMaps()[map_id];
                Vector tmp_route = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN, true);
                bool ret = false;
                if (tmp_route.Size() == 0) {
                    ret = false;
                }
                for (int j = 0; j < tmp_route.Size(); j++) {
                    MoveNode tmp_mn = (MoveNode)tmp_route.ElementAt(j);
                    if (!BitUtil.Check(tmp_mn.option, 2)) {
                        continue;
                    }
                    ret = apdat_.hm.SetRouteStart(map, this, tmp_mn, MoveNode.LINE_MOVE);
                    if (!ret) {
                        continue;
                    }
                    apdat_.hm.SetRouteEnd(map, this, 1);
                    break;
                }
            }
            else if (idle_anime_index == 3) {
                // キャバ
                Map map = apdat_.GetMaps()[map_id];
                // Same node search as above, filtered by FLG_KYABA.
                Vector tmp_route = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN, true);
                bool ret = false;
                if (tmp_route.Size() == 0) {
                    ret = false;
                }
                for (int j = 0; j < tmp_route.Size(); j++) {
                    MoveNode tmp_mn = (MoveNode)tmp_route.ElementAt(j);
                    if (!BitUtil.Check(tmp_mn.option, FLG_KYABA)) {
                        continue;
                    }
                    ret = apdat_.hm.SetRouteStart(map, this, tmp_mn, MoveNode.LINE_MOVE);
                    if (!ret) {
                        continue;
                    }
                    apdat_.hm.SetRouteEnd(map, this, 1);
                    break;
                }
                // The animation commands are queued only when a route was actually set. Otherwise
                // the clerk would play the animation where it stands.
                if (ret) {
                    // Each appliance branch moves to its own appliance index (0 to 4), switches
                    // seb to a pose, holds Random(60) plus 120 ticks, then resets seb to 0.
                    AddCommandMoveKitAnimePos(0);
                    AddCommandChangeSeb(15, 3);
                    AddCommandWait(GameUtil.Random(60) + 120);
                    AddCommandChangeSeb(0);
                }
            }
            else if (idle_anime_index == 4) {
                Map map = apdat_.GetMaps()[map_id];
                Vector tmp_route = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN, true);
                bool ret = false;
                if (tmp_route.Size() == 0) {
                    ret = false;
                }
                for (int j = 0; j < tmp_route.Size(); j++) {
                    MoveNode tmp_mn = (MoveNode)tmp_route.ElementAt(j);
                    // Same node search, filtered by FLG_C_MEMO.
                    if (!BitUtil.Check(tmp_mn.option, FLG_C_MEMO)) {
                        continue;
                    }
                    ret = apdat_.hm.SetRouteStart(map, this, tmp_mn, MoveNode.LINE_MOVE);
                    if (!ret) {
                        continue;
                    }
                    apdat_.hm.SetRouteEnd(map, this, 1);
                    break;
                }
                if (ret) {
                    // After moving to appliance 1, the wait is followed by
                    // AddCommandKitAnimeSetParam(1, 0). This later resets the matched mixer task's
                    // counter through Proc_KitAnimeSetParam.
                    AddCommandMoveKitAnimePos(1);
                    AddCommandChangeSeb(15, 4);
                    AddCommandWait(GameUtil.Random(60) + 120);
                    AddCommandKitAnimeSetParam(1, 0);
                    AddCommandChangeSeb(0);
                }
            }
            else if (idle_anime_index == 5) {
                Map map = apdat_.GetMaps()[map_id];
                Vector tmp_route = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN, true);
                bool ret = false;
                if (tmp_route.Size() == 0) {
                    ret = false;
                }
                for (int j = 0; j < tmp_route.Size(); j++) {
                    MoveNode tmp_mn = (MoveNode)tmp_route.ElementAt(j);
                    // Same node search, filtered by FLG_TRAY_DISH.
                    if (!BitUtil.Check(tmp_mn.option, FLG_TRAY_DISH)) {
                        continue;
                    }
                    ret = apdat_.hm.SetRouteStart(map, this, tmp_mn, MoveNode.LINE_MOVE);
                    if (!ret) {
                        continue;
                    }
                    apdat_.hm.SetRouteEnd(map, this, 1);
                    break;
                }
                if (ret) {
                    AddCommandMoveKitAnimePos(2);
                    AddCommandChangeSeb(15, 5);
                    AddCommandWait(GameUtil.Random(60) + 120);
                    AddCommandChangeSeb(0);
                }
            }
            else if (idle_anime_index == 6) {
                Map map = apdat_.GetMaps()[map_id];
                Vector tmp_route = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN, true);
                bool ret = false;
                if (tmp_route.Size() == 0) {
                    ret = false;
                }
                for (int j = 0; j < tmp_route.Size(); j++) {
                    MoveNode tmp_mn = (MoveNode)tmp_route.ElementAt(j);
                    // Same node search, filtered by FLG_TRAY_WATER.
                    if (!BitUtil.Check(tmp_mn.option, FLG_TRAY_WATER)) {
                        continue;
                    }
                    ret = apdat_.hm.SetRouteStart(map, this, tmp_mn, MoveNode.LINE_MOVE);
                    if (!ret) {
                        continue;
                    }
                    apdat_.hm.SetRouteEnd(map, this, 1);
                    break;
                }
                if (ret) {
                    AddCommandMoveKitAnimePos(3);
                    AddCommandChangeSeb(15, 6);
                    AddCommandWait(GameUtil.Random(60) + 120);
                    AddCommandChangeSeb(0);
                }
            }
            else if (idle_anime_index == 7) {
                Map map = apdat_.GetMaps()[map_id];
                Vector tmp_route = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN, true);
                bool ret = false;
                if (tmp_route.Size() == 0) {
                    ret = false;
                }
                for (int j = 0; j < tmp_route.Size(); j++) {
                    MoveNode tmp_mn = (MoveNode)tmp_route.ElementAt(j);
                    // Same node search, filtered by FLG_TRAY_NOTHING.
                    if (!BitUtil.Check(tmp_mn.option, FLG_TRAY_NOTHING)) {
                        continue;
                    }
                    ret = apdat_.hm.SetRouteStart(map, this, tmp_mn, MoveNode.LINE_MOVE);
                    if (!ret) {
                        continue;
                    }
                    apdat_.hm.SetRouteEnd(map, this, 1);
                    break;
                }
                if (ret) {
                    AddCommandMoveKitAnimePos(4);
                    // For appliance 4, mode 3 is queued first to register a fresh task at the
                    // nearest position, then mode 2 to zero its counter.
                    AddCommandChangeSeb(16, 7);
                    AddCommandKitAnimeSetParam(4, 3);
                    AddCommandKitAnimeSetParam(4, 2);
                    // The loop runs once, since loop_times is 1.
                    for (int loop_times = 1, _i = 0; _i < loop_times; _i++) {
                        // The frame is picked by weighted chance against HFMEM_RATE. r_para below
                        // 60 gives frame 0, 60 to 89 gives HFMEM_RATE, 90 to 94 gives 200, and
                        // anything higher gives 300.
                        int r_para = GameUtil.Random(HFMEM_RATE);
                        if (r_para < 60) {
                            AddCommandSetFrame(0);
                        }
                        else if (r_para < 90) {
                            AddCommandSetFrame(HFMEM_RATE);
                        }
                        else if (r_para < 95) {
                            AddCommandSetFrame(200);
                        }
                        else {
                            AddCommandSetFrame(300);
                        }
                        // Four rounds of a 20-tick wait, each followed by mode 0, raise the task
                        // counter step by step. Proc_KitAnimeSetParam caps it via ClampMax at 3.
                        for (int i = 0; i < 4; i++) {
                            AddCommandWait(20);
                            AddCommandKitAnimeSetParam(4, 0);
                        }
                    }
                    // The pose is reset after the fryer sequence so the next idle pass starts from
                    // seb 0.
                    AddCommandChangeSeb(0);
                }
            }
            // The idle command is queued again with the same mode, so the idle routine loops until
            // the script is cleared.
            AddCommandIdleKitchen(idle_mode);
            return true;
        }
        /** *  学習待機処理  */
        public bool Proc_idleKitStudy(int idle_mode)
        {
            // Picks one study idle action by weighted chance, queues it, and queues the next study
            // idle pass.
            int idle_anime_index = 0;
            PlayerData p_data = PlayerData.GetInstance();
            // The rank is reset to -1 each pass. Only the frying-pan branch sets it to 0, 1 or 2
            // below.
            p_data.study_studyRank = -1;

            // Same cumulative-threshold draw as the kitchen idle, using
            // IDLE_PARAM_KITSTUDY[idle_mode].
            int r = GameUtil.Random(IDLE_PARAM_KITSTUDY[idle_mode][IDLE_PARAM_KITSTUDY[idle_mode].Length - 1]);
            idle_anime_index = 0;
            for (; idle_anime_index < IDLE_PARAM_KITSTUDY[idle_mode].Length; idle_anime_index++)
            {
                if (r < IDLE_PARAM_KITSTUDY[idle_mode][idle_anime_index])
                {
                    break;
                }
            }
            // Speech-bubble chance for the facing and index-3 actions: a roll under
            // ef_fukiRate[17] out of EF_FUKIRATE_MAX registers a random message 17 bubble on the
            // kitchen clerk.
            if (idle_anime_index == 0 || idle_anime_index == 1 || idle_anime_index == 3)
            {
                if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[17])
                {
                    PlayerData.kitchen_clerk.Proc_registStudyFukidashi(0, 17, GameUtil.Random(ef_fukiMessage[17].Length));
                }
            }
            if (idle_anime_index == 0)
            {
                // Flag 2 is turned off around the direction change and on again after a short
                // Random(8) plus 4 wait. Index 0 faces direction 2 and index 1 faces direction 1.
                AddCommandFlagOff(2);
                AddCommandChangeDirect(2);
                AddCommandWait(GameUtil.Random(8) + 4);
                AddCommandFlagOn(2);
            }
            else if (idle_anime_index == 1)
            {
                AddCommandFlagOff(2);
                AddCommandChangeDirect(1);
                AddCommandWait(GameUtil.Random(8) + 4);
                AddCommandFlagOn(2);
            }
            else if (idle_anime_index == 2 || idle_anime_index == 3 || idle_anime_index == 4)
            {
                {
                    // For indices 2, 3 and 4 the first pick is discarded and redrawn here, using a
                    // stat of the selected development clerk (disp_v[3]).
                    int pararel_v = PlayerData.menuDev_selectClerk.disp_v[3];

                    // The stat is mapped through GameUtil.RateConvert into a chance out of
                    // HFMEM_RATE. It then becomes the first band of the redraw.
                    int para_r = GameUtil.RateConvert(pararel_v, 0, HFMEM_RATE, SCR_MANUAL_RESET, 20, true);
                    int r2 = GameUtil.Random(HFMEM_RATE);
                    // A roll under para_r gives rank 0 (index 2). The next 30 points give rank 1
                    // (index 3), and the rest give rank 2 (index 4). For example, with para_r =
                    // 40, r2 = 55 picks index 3.
                    if (r2 < para_r)
                    {
                        idle_anime_index = 2;
                    }
                    else if (r2 < para_r + 30)
                    {
                        idle_anime_index = 3;
                    }
                    else
                    {
                        idle_anime_index = 4;
                    }
                    if (idle_anime_index == 2)
                    {
                        if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[17])
                        {
                            PlayerData.kitchen_clerk.Proc_registStudyFukidashi(0, 17, GameUtil.Random(ef_fukiMessage[17].Length));
                        }
                    }
                    else if (idle_anime_index == 3)
                    {
                        if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[18])
                        {
                            PlayerData.kitchen_clerk.Proc_registStudyFukidashi(0, 18, GameUtil.Random(ef_fukiMessage[18].Length));
                        }
                    }
                    else if (idle_anime_index == 4)
                    {
                        if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[19])
                        {
                            PlayerData.kitchen_clerk.Proc_registStudyFukidashi(0, 19, GameUtil.Random(ef_fukiMessage[19].Length));
                        }
                    }
                    // The stored rank is idle_anime_index minus 2, so indices 2, 3 and 4 map to
                    // ranks 0, 1 and 2.
                    p_data.study_studyRank = idle_anime_index - 2;
                    // FLG_KITSTUDY_FLAYPAN brackets the seb 17 pose and wait, so it is on only
                    // while the frying-pan animation is queued.
                    AddCommandFlagOn(FLG_KITSTUDY_FLAYPAN);
                    AddCommandFlagOff(2);
                    AddCommandChangeSeb(17);
                    AddCommandFlagOn(2);
                    AddCommandWait(GameUtil.Random(22) + 22);
                    AddCommandChangeSeb(0);
                    AddCommandFlagOff(FLG_KITSTUDY_FLAYPAN);
                }
            }
            else if (idle_anime_index == 5)
            {
                // Index 5 walks the clerk along x to one of five fixed positions chosen at random.
                AddCommandChangeSeb(0);
                int movePos;
                int pos_index = GameUtil.Random(5);
                if (pos_index == 0)
                {
                    movePos = 31000;
                }
                else if (pos_index == 1)
                {
                    movePos = 44000;
                }
                else if (pos_index == 2)
                {
                    movePos = 56000;
                }
                else if (pos_index == 3)
                {
                    movePos = 66000;
                }
                else
                {
                    movePos = 81000;
                }
                // Velocity starts as KITSTUDY_VX and is negated when the target lies at a smaller
                // x, so the move runs in the right direction.
                int move_velocity = KITSTUDY_VX;
                // If the clerk is already at movePos, neither branch runs. The direction stays as
                // it is and velocity stays positive.
                if (pos.x_ < movePos)
                {
                    AddCommandChangeDirect(1);
                }
                else if (pos.x_ > movePos)
                {
                    move_velocity = move_velocity * -1;
                    AddCommandChangeDirect(2);
                }
                AddCommandMGMoveX(movePos, move_velocity);
                // Position index 4 always ends facing direction 2, whatever side it was approached
                // from.
                if (pos_index == 4)
                {
                    AddCommandChangeDirect(2);
                }
                AddCommandFlagOff(2);
            }
            // ランダムidle
            AddCommandIdleKitStudy(idle_mode);
            // Always returns true. The queued AddCommandIdleKitStudy keeps the study idle loop
            // running.
            return true;
        }

        /** *  帰宅処理  */
        public void Proc_return()
        {
            // Queues the walk out of the store for a customer, together with its group.
            Map map = apdat_.GetMaps()[map_id];

            //人の座席集合に積んでおけば次の消去まで経路変更を受ける（ClearScriptでは消えない）
            flag_ = BitUtil.On(flag_, 2);

            // The customer and each group member are dropped from the entrance and register
            // queues, so queue handling no longer waits on them.
            map.ps_entrance.RemoveElement(this);
            map.ps_regi.RemoveElement(this);

            if (group != null)
            {
                // Each sub member gets flag bit 2 too, so the whole group gets route updates
                // together.
                for (int i = 0; i < group.sub.Length; i++)
                {
                    group.sub[i].flag_ = BitUtil.On(group.sub[i].flag_, 2);
                    map.ps_entrance.RemoveElement(group.sub[i]);
                    map.ps_regi.RemoveElement(group.sub[i]);
                }
            }
            int return_index = 0;
            // If either of the two current move nodes is an appear node, the customer is already
            // at an exit point and only needs a direct move there. p1 is checked before p2.
            if (moveNode_p1.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_LINENODE_APPEAR)
            {
                return_index = 1;
            }
            else if (moveNode_p2.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_LINENODE_APPEAR)
            {
                return_index = 2;
            }
            if (return_index != 0)
            {
                MoveNode movenode_p = null;
                if (return_index == 1)
                {
                    movenode_p = moveNode_p1;
                }
                if (return_index == 2)
                {
                    movenode_p = moveNode_p2;
                }
                // A direct move to the node id followed by store-out, with no path search.
                AddCommandMove(movenode_p.data[MoveNode.INFO_ID]);
                AddCommandStoreOut();
                return;
            }
            // Otherwise the first appear node with ln_older other than 1 that a return route can
            // reach is used. If none qualifies, no store-out is queued.
            Vector ln_appear = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_LINENODE_APPEAR, true);
            MoveNode movenode = null;
            for (int i = 0; i < ln_appear.Size(); i++)
            {
                movenode = (MoveNode)ln_appear.ElementAt(i);
                if (movenode.ln_older == 1)
                {
                    continue;
                }
                bool ret = apdat_.hm.SetRouteStart(map, this, movenode, MoveNode.LINE_RETURN);
                if (!ret)
                {
                    continue;
                }
                apdat_.hm.SetRouteEnd(map, this);
                AddCommandStoreOut();
                break;
            }
        }
        /** *  帰宅処理  */
        public void Proc_forceReturn()
        {
            // Works like Proc_return, with null checks on the move nodes and a fallback when no
            // return route can be found.
            Map map = apdat_.GetMaps()[map_id];

            //人の座席集合に積んでおけば次の消去まで経路変更を受ける（ClearScriptでは消えない）
            flag_ = BitUtil.On(flag_, 2);

            map.ps_entrance.RemoveElement(this);
            map.ps_regi.RemoveElement(this);

            if (group != null)
            {
                for (int i = 0; i < group.sub.Length; i++)
                {
                    group.sub[i].flag_ = BitUtil.On(group.sub[i].flag_, 2);
                    map.ps_entrance.RemoveElement(group.sub[i]);
                    map.ps_regi.RemoveElement(group.sub[i]);
                }
            }
            int return_index = 0;
            // Missing move nodes are only logged. The null-guarded checks below then skip them.
            if (moveNode_p1 == null)
            {
                Log.Info("■Human.java proc_forceReturn() moveNode_p1==null");
            }
            if (moveNode_p2 == null)
            {
                Log.Info("■Human.java proc_forceReturn() moveNode_p2==null");
            }
            if (moveNode_p1 != null && moveNode_p1.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_LINENODE_APPEAR)
            {
                return_index = 1;
            }
            else if (moveNode_p2 != null && moveNode_p2.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_LINENODE_APPEAR)
            {
                return_index = 2;
            }
            if (return_index != 0)
            {
                MoveNode movenode_p = null;
                if (return_index == 1)
                {
                    movenode_p = moveNode_p1;
                }
                if (return_index == 2)
                {
                    movenode_p = moveNode_p2;
                }
                AddCommandMove(movenode_p.data[MoveNode.INFO_ID]);
                AddCommandStoreOut();
                return;
            }
            Vector ln_appear = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_LINENODE_APPEAR, true);
            MoveNode movenode = null;
            // Unlike Proc_return, only the first appear node with ln_older other than 1 is tried.
            // The loop breaks after it either way.
            for (int i = 0; i < ln_appear.Size(); i++)
            {
                movenode = (MoveNode)ln_appear.ElementAt(i);
                if (movenode.ln_older == 1)
                {
                    continue;
                }
                // If the return route cannot be started, the customer is still sent out with a
                // direct move to that node's id, so a forced return always queues a store-out once
                // an eligible node exists.
                bool ret = apdat_.hm.SetRouteStart(map, this, movenode, MoveNode.LINE_RETURN);
                if (!ret)
                {
                    AddCommandMove(movenode.data[MoveNode.INFO_ID]);
                    AddCommandStoreOut();
                }
                else
                {
                    apdat_.hm.SetRouteEnd(map, this);
                    AddCommandStoreOut();
                }
                break;
            }
        }
        /** *  接客デモ強制帰宅処理  */
        public void Proc_chForceReturn()
        {
            // Checks whether a seated customer's table or store setup has become invalid, and
            // sends the customer home if so.
            if (use_tableSetMath == null)
            {
                return;
            }
            // Only job 0 is handled, and states 8, 9 and 10 are left alone.
            if (!(job == 0))
            {
                return;
            }
            if (state == 10 || state == 8 || state == 9)
            {
                return;
            }
            bool force_return_flag = false;
            // A table whose furniture has been removed forces the return.
            if (use_tableSetMath.furniture_set == null)
            {
                force_return_flag = true;
            }
            PlayerData p_data = PlayerData.GetInstance();
            if (!force_return_flag)
            {
                // Store flag bits 8 or 4 on the current store for this map also force it.
                if (p_data.now_store[map_id] != null && (BitUtil.Check(p_data.now_store[map_id].flag_, 8) || BitUtil.Check(p_data.now_store[map_id].flag_, 4)))
                {
                    force_return_flag = true;
                }
            }
            if (!force_return_flag && p_data.now_store[map_id] != null)
            {
                bool is_menu_selected = false;
                // Any menu_set entry other than 99 counts as a menu being selected. If every entry
                // is 99, or the array is empty, the customer is forced to leave.
                for (int i = 0; i < p_data.now_store[map_id].menu_set.Length; i++)
                {
                    if (p_data.now_store[map_id].menu_set[i] != 99)
                    {
                        is_menu_selected = true;
                        break;
                    }
                }
                if (!is_menu_selected)
                {
                    force_return_flag = true;
                }
            }
            if (force_return_flag)
            {
                SetForceReturn();
            }
        }
        /** *  強制帰宅   */
        public void SetForceReturn() {
            // Clears the script and queues a forced-departure state change. For job 0 groups only
            // the leader acts, and calling it on a sub member does nothing.
            if (job == 0) {
                if (group != null) {
                    // The leader goes to state 10 and each sub member to state 12. Each rolls
                    // separately for the message 15 speech bubble against ef_fukiRate[15].
                    if (group.leader.id == id) {
                        // seb is zeroed directly and through a queued command, so the pose is
                        // neutral both at once and after the script restarts.
                        seb = 0;
                        ClearScript();
                        if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[15]) {
                            AddCommandFukidashi(0, 15, GameUtil.Random(ef_fukiMessage[15].Length));
                        }
                        AddCommandChangeSeb(0);
                        AddCommandChangeState(10);
                        for (int i = 0; i < group.sub.Length; i++) {
                            group.sub[i].seb = 0;
                            group.sub[i].ClearScript();
                            if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[15]) {
                                group.sub[i].AddCommandFukidashi(0, 15, GameUtil.Random(ef_fukiMessage[15].Length));
                            }
                            group.sub[i].AddCommandChangeSeb(0);
                            group.sub[i].AddCommandChangeState(12);
                        }
                    }
                }
                else {
                    seb = 0;
                    ClearScript();
                    if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[15]) {
                        AddCommandFukidashi(0, 15, GameUtil.Random(ef_fukiMessage[15].Length));
                    }
                    AddCommandChangeSeb(0);
                    AddCommandChangeState(10);
                }
            }
            else {
                // Non-customer jobs skip the bubble and move to state 17.
                ClearScript();
                AddCommandChangeSeb(0);
                AddCommandChangeState(17);
            }
        }
        /** *  席決定  */
        public bool Proc_decideSeat() {
            // Picks a table for a customer or group and queues the walk, seating and table state
            // changes. Returns false only outside business hours.
            PlayerData p_data = PlayerData.GetInstance();
            // Party size is the leader plus group sub members. For example, a leader with two subs
            // gives 3.
            int use_chair_show_state = 1;
            if (group != null) {
                use_chair_show_state += group.sub.Length;
            }
            Map map = apdat_.GetMaps()[map_id];
            // The chair is random unless HUMAN_SIT_CHAIRID fixes it to 0 or 1. A solo customer is
            // always re-randomized.
            use_chairId = GameUtil.Random(2);
            if (HUMAN_SIT_CHAIRID == 0) {
                use_chairId = 0;
            }
            else if (HUMAN_SIT_CHAIRID == 1) {
                use_chairId = 1;
            }
            if (group == null) {
                use_chairId = GameUtil.Random(2);
            }
            // Entrance side of the table is random unless HUMAN_USE_TABLEDIRECT fixes it.
            int tmp_tableEntranceDirect = GameUtil.Random(2);
            if (HUMAN_USE_TABLEDIRECT == 0) {
                tmp_tableEntranceDirect = 0;
            }
            else if (HUMAN_USE_TABLEDIRECT == 1) {
                tmp_tableEntranceDirect = 1;
            }
            if (!apdat_.frmGame_.ChBusinessHour()) {
                return false;
            }
            // Nodes leading to tables are fetched for the chosen side and job. If there are none,
            // the customer is sent to state 10 and true is returned.
            Vector route = apdat_.hm.GetToTableNodes(map, tmp_tableEntranceDirect, job);
            if (route.Size() == 0) {
                AddCommandChangeState(10);
                return true;
            }
            int tmp_use_chair_show_state = 1;
            if (group != null) {
                tmp_use_chair_show_state += group.sub.Length;
            }
            MoveNode mn = null;
            SetMath m_setMath = null;
            //座席数を多い順にソートして、一番大きい所に入れさせる
            for (int i = 0; i < route.Size() - 1; i++) {
                // Exchange sort: whenever a later node's table has more capacity than the node at
                // i, they swap, so the list ends in descending capacity. For example, capacities
                // 2, 4, 1 become 4, 2, 1.
                for (int j = route.Size() - 1; j > i; j--) { //後ろから
                    MoveNode mn1 = (MoveNode)route.ElementAt(i);
                    MoveNode mn2 = (MoveNode)route.ElementAt(j);
                    SetMath setMath1 = mn1.belong_setMath;
                    SetMath setMath2 = mn2.belong_setMath;
                    //現在の座席数と次の座席数を比較し小さい側が後に。。。
                    if (setMath2.furniture_set.capacity_ > setMath1.furniture_set.capacity_) {
                        route.SetElementAt(mn2, i);
                        route.SetElementAt(mn1, j);
                    }
                }
            }
            bool ret = false;
            int count = 0;
            for (int i = 0; i < route.Size(); i++) {
                count++;
                mn = (MoveNode)route.ElementAt(i);
                m_setMath = mn.belong_setMath;
                // A table is taken only if its state is 0 and the party size lies between
                // userNumMin_ and capacity_.
                if (m_setMath.state != 0) {
                    continue;
                }
                if (tmp_use_chair_show_state > m_setMath.furniture_set.capacity_) {
                    continue;
                }
                if (tmp_use_chair_show_state < m_setMath.furniture_set.userNumMin_) {
                    continue;
                }
                ret = apdat_.hm.SetRouteStart(map, this, mn, MoveNode.LINE_PROCESSION);
                if (!ret) {
                    // On a failed route start the side value is flipped before the next table is
                    // tried. That value is stored later as use_tableEntranceDirect.
                    tmp_tableEntranceDirect = 1 - tmp_tableEntranceDirect;
                }
                else {
                    if (m_setMath.furniture_set.capacity_ == 1) {
                        // Queued order matters: the table is marked state 1 while walking, the
                        // seating is queued, the table goes to state 2 once seated, then the
                        // business-form next state follows.
                        use_chairId = 1;                 //1人席のときは右を優先
                    }
                    AddCommandChangeState(2);
                    AddCommandSetMathChageState(m_setMath.index, 1);
                    apdat_.hm.SetRouteEnd(map, this);
                    AddCommandSitChairGroup(mn.data[MoveNode.INFO_ID]);
                    Proc_registSitChair(this, mn);
                    AddCommandSetMathChageState(m_setMath.index, 2);
                    AddCommandChangeNextState();
                    break;
                }
            }
            if (ret && m_setMath != null) {
                // On success the table, node and side are stored on the leader, and the table is
                // given to the leader as its customer. Sub members share the node and table.
                use_tableEntranceNode = mn;
                use_tableSetMath = m_setMath;
                use_tableSetMath.SetUsingCustomer(this);
                use_tableEntranceDirect = tmp_tableEntranceDirect;
                flag_ = BitUtil.On(flag_, 0x0020);
                if (group != null) {
                    for (int i = 0; i < group.sub.Length; i++) {
                        group.sub[i].use_tableEntranceNode = mn;
                        group.sub[i].use_tableSetMath = m_setMath;
                    }
                }
                // Members leave the entrance queue and get flag bit 2. Subs have their scripts
                // cleared and are put in state 12.
                map.ps_entrance.RemoveElement(this);
                flag_ = BitUtil.On(flag_, 2);
                //集合
                if (group != null) {
                    for (int i = 0; i < group.sub.Length; i++) {
                        map.ps_entrance.RemoveElement(group.sub[i]);
                        group.sub[i].flag_ = BitUtil.On(group.sub[i].flag_, 2);
                        group.sub[i].ClearScript();
                        group.sub[i].AddCommandChangeState(12);
                    }
                }
                // Visit counters go up once per person. The inner index is apdat_.save_.ints[2],
                // and the total is kept as well.
                p_data.player_restComeNum[map_id][apdat_.save_.ints[2]]++;
                p_data.player_restComeNumTotal++;
                //集合
                if (group != null) {
                    for (int i = 0; i < group.sub.Length; i++) {
                        p_data.player_restComeNum[map_id][apdat_.save_.ints[2]]++;
                        p_data.player_restComeNumTotal++;
                    }
                }
                return true;
            }
            else {
                //店長管理計画  接客状況のため
                if (managePlan_id_ != -1 && tmp_use_chair_show_state == 1) {
                    apdat_.ExecEvent(AppData.EVENT_ONESEAT_NONE, null, null);
                }
                AddCommandChangeState(10);
            }
            return true;
        }
        /** *  パフォーマンス決定処理  */
        public bool Proc_decidePerformance(SetMath sm) {
            // Seats this performer at the table of customer sm. The table moves to state 8, then
            // state 9 after the seating commands, and the performer goes to state 25.
            ClearScript();
            AddCommandSetMathChageState(sm.index, 8);
            int performance_num = 0;
            if (performance_num == 0) {
                Human h = sm.GetUsingCustomer();
                // The party size of the table's customer is kept in group_older.
                int use_chair_show_state = 1;
                if (h.group != null) {
                    use_chair_show_state += h.group.sub.Length;
                }
                group_older = use_chair_show_state;
                use_chairId = 0;
                use_tableSetMath = sm;
                AddCommandFukidashi(0, 1, 0);
                flag_ = BitUtil.On(flag_, FLG_KYABA);
                // The performer takes chair 0 at use_tableEntranceNode. Any customer or group
                // member who also reports chair 0 is registered through Proc_registSitChair2.
                Proc_registSitChair(this, use_tableEntranceNode);
                if (h.GetChairId() == use_chairId) {
                    Proc_registSitChair2(h);
                }
                if (h.group != null) {
                    for (int i = 0; i < h.group.sub.Length; i++) {
                        Human h2 = h.group.sub[i];
                        if (h2.GetChairId() == use_chairId) {
                            Proc_registSitChair2(h2);
                        }
                    }
                }
                AddCommandSetMathChageState(sm.index, 9);
                AddCommandChangeState(25);
            }
            return true;
        }
        /** *  パート労働者の帰宅処理  */
        public bool Proc_returnWork(int floor_older) {
            // Ends a clerk's shift by queuing the walk out. ChangeState(33) runs at once, but only
            // when the first route start succeeded. Always returns true.
            Map map = apdat_.GetMaps()[map_id];
            ClearScript();
            if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[28]) {
                Proc_registFukidashi(0, 28, GameUtil.Random(ef_fukiMessage[28].Length));
            }
            AddCommandChangeSeb(0);
            bool ret = false;
            //２階従業員 かつ ２階
            if (job_info == 1 && floor_older == 1) {
                Vector tmp_route = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_CLERK_OPENAUTODOOR, false);
                MoveNode tmp_mn = (MoveNode)tmp_route.ElementAt(0);
                ret = apdat_.hm.SetRouteStart(map, this, tmp_mn, MoveNode.LINE_RETURN);
                apdat_.hm.SetRouteEnd(map, this);
                AddCommandChangeDirect(2);
                AddCommandWait(4);
                AddCommandChangeSeb(9);
                AddCommandRegi(false);
                AddCommandMapFlagOn(4);
                AddCommandChangeSeb(0);
                //帰宅する従業員の削除
                Vector tmp_route2 = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_RETURN_CLERK, false);
                if (tmp_route2.Size() > 0) {
                    MoveNode tmp_mn2 = (MoveNode)tmp_route2.ElementAt(0);
                    AddCommandMoveSearch(tmp_mn2.data[MoveNode.INFO_ID], MoveNode.LINE_RETURN);
                    AddCommandStoreOutClerk();
                }
                if (ret) {
                    ChangeState(33);
                }
            }
            else {
                //通常従業員時 または１階時
                Vector tmp_route = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_RETURN_CLERK, false);
                if (tmp_route.Size() > 0) {
                    MoveNode tmp_mn = (MoveNode)tmp_route.ElementAt(0);
                    ret = apdat_.hm.SetRouteStart(map, this, tmp_mn, MoveNode.LINE_RETURN);
                    apdat_.hm.SetRouteEnd(map, this);
                    AddCommandStoreOutClerk();
                }
                if (ret) {
                    ChangeState(33);
                }
            }
            return true;
        }
        /** *  パート労働者の労働初期処理  */
        public bool Proc_goingWork(int floor_older) {
            // Starts a clerk's shift: pay bookkeeping, an optional staggered start, then the route
            // to the workstation.
            ClerkData cd = apdat_.clerkData_[data_index];
            // goWorkMonthNum_ keeps one bit per value of save_.ints[2]. Salary is added to the
            // total only the first time that bit is set. For example, ints[2] = 3 uses mask 8, so
            // a second shift under the same value adds nothing.
            if (!BitUtil.Check(cd.goWorkMonthNum_, 1 << apdat_.save_.ints[2])) {
                cd.goWorkMonthNum_ = BitUtil.On(cd.goWorkMonthNum_, 1 << apdat_.save_.ints[2]);
                cd.totalSalary_ += cd.salary_;
            }
            if (clerk_targetSmIndex.Size() > 0) {
                clerk_targetSmIndex.RemoveAllElements();
            }
            ClearScript();
            // With flag bit 1 set, clerks start 10 ticks apart by their position in the map's
            // clerk list. For example, the third clerk waits 20 ticks, and a clerk missing from
            // the list waits 0.
            if (BitUtil.Check(flag_, 1)) {
                Vector clerks = apdat_.hm.GetClerks_s(map_id);
                int index = clerks.IndexOf(this);
                int wait_timing = 0;
                if (index != -1) {
                    wait_timing = 10 * index;
                }
                AddCommandWait(wait_timing);
            }
            if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[25]) {
                Proc_registFukidashi(0, 25, GameUtil.Random(ef_fukiMessage[25].Length));
            }
            AddCommandChangeSeb(0);
            AddCommandFlagOff(1);
            bool ret = false;
            Map map = apdat_.GetMaps()[map_id];
            //皿洗浄
            if (job_info == 1) {
                Vector tmp_route = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_DISH_GET, false);
                MoveNode tmp_mn = (MoveNode)tmp_route.ElementAt(0);
                apdat_.hm.SetRouteStart(map, this, tmp_mn, MoveNode.LINE_RETURN);
                apdat_.hm.SetRouteEnd(map, this);
                AddCommandChangeState(17);
                ret = true;
            }
            //キッチン調理　
            else {
                Vector tmp_route = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN, true);
                MoveNode tmp_mn = (MoveNode)tmp_route.ElementAt(0);
                apdat_.hm.SetRouteStart(map, this, tmp_mn, MoveNode.LINE_MOVE);
                apdat_.hm.SetRouteEnd(map, this);
                AddCommandChangeState(30);
                ret = true;
            }
            if (ret) {
                ChangeState(34);
            }
            return ret;
        }
        //調理アニメに対するコマンド登録
        public void Proc_KitAnimeSetParam(int kitAnime_id, int mode) {
            // Updates the task entry of the kitchen appliance nearest to this human. Each task is
            // an int[] of appliance id, position index, address, counter [3] and level [4].
            Map map = apdat_.GetMaps()[map_id];
            int select_pos_index = 0;
            float select_dist = Single.MaxValue;
            if (map.kitanime_pos[kitAnime_id].Size() == 0) {
                Log.Info("■Human.java proc_moveKitAnimePos 設定ミス、位置座標が存在しません   kitAnime_id = " + kitAnime_id);
                return;
            }
            // The nearest position is found by Manhattan distance in x and z. Ties keep the
            // earlier index.
            for (int j = 0; j < map.kitanime_pos[kitAnime_id].Size(); j++) {
                Vector3D pos_start = (Vector3D)map.kitanime_pos[kitAnime_id].ElementAt(j);
                float dist = JMath.Abs(pos_start.x_ - pos.x_) + JMath.Abs(pos_start.z_ - pos.z_);
                if (select_dist > dist) {
                    select_dist = dist;
                    select_pos_index = j;
                }
            }
            //cerealMaker ドリンク機
            if (kitAnime_id == 0) {
            }
            // ミキサー
            else if (kitAnime_id == 1) {
                // For the mixer, mode 0 zeroes counter [3] on the first matching task. Mode 1 adds
                // HFMEM_RATE * 30 / 9 by integer arithmetic, so HFMEM_RATE = 100 adds 333.
                Vector blenders = map.kitanime_task;
                for (int i = 0; i < blenders.Size(); i++) {
                    int[] blender = (int[])blenders.ElementAt(i);
                    if (blender[0] != kitAnime_id) {
                        continue;
                    }
                    if (blender[1] != select_pos_index) {
                        continue;
                    }
                    if (mode == 0) {
                        blender[3] = 0;
                    }
                    else if (mode == 1) {
                        blender[3] += HFMEM_RATE  * 30 / 9;
                    }
                    break;
                }
            }
            // フライヤー
            else if (kitAnime_id == 4) {
                // For the fryer, mode 3 removes the matching tasks, scanning from the end, and
                // then appends a new task. That task takes its address from kitanime_address[4] at
                // the chosen position, with counter and level at 0.
                if (mode == 3) {
                    //set 
                    //都度アドレスを計算しようかとも思ったけど やっぱ軽くしたい
                    for (int i = map.kitanime_task.Size() - 1; i >= 0; i--) {
                        int[] one_task = (int[])map.kitanime_task.ElementAt(i);
                        if (one_task[0] != kitAnime_id) {
                            continue;
                        }
                        if (one_task[1] != select_pos_index) {
                            continue;
                        }
                        map.kitanime_task.RemoveElementAt(i);
                        i--;
                    }
                    map.kitanime_task.AddElement(new int[]{kitAnime_id,
                                          select_pos_index,
                                         ((JInteger)map.kitanime_address[4].ElementAt(select_pos_index)).IntValue(),
                                          0, 0  });
                }
                else {
                    Vector tasks = map.kitanime_task;
                    for (int i = tasks.Size() - 1; i >= 0; i--) {
                        int[] task = (int[])tasks.ElementAt(i);
                        if (task[0] != kitAnime_id) {
                            continue;
                        }
                        if (task[1] != select_pos_index) {
                            continue;
                        }
                        if (mode == 0) {
                            // Other fryer modes act on the last matching task only. Mode 0 raises
                            // the level through ClampMax with 3, mode 1 lowers it through ClampMin
                            // with 0, mode 2 zeroes it, and mode -1 removes the task.
                            task[4] = AppData.ClampMax(task[4] + 1, 3);
                        }
                        else if (mode == 1) {
                            task[4] = AppData.ClampMin(task[4] - 1, 0);
                        }
                        else if (mode == 2) {
                            task[4] = 0;
                        }
                        else if (mode == -1) {
                            map.kitanime_task.RemoveElement(task);
                        }
                        break;
                    }
                }
            }
        }
        /** *  ステート変更  */
        public void ChangeState(int next_state) {
            // The state index, counter, frame and line data are reset before init, so the new
            // state starts from its first step.
            state = next_state;
            state_index = 0;
            state_cnt = 0;
            frame = 0;
            line_data = -1;
            ProcNextStateInit();  //１フレーム目にinitする状態がある場合、コマンド読み込み⇒init⇒１フレーム実行になるように　ステート変えたらｉｎｉｔを一度実行]
        }
        /// <summary>
        /// 現在のビジネスフォームに基づき、現在のステートの次のステートに遷移する.
        /// </summary>
        public void ChangeNextState()
        {
            // The next state is looked up from the current state in the BUSINESS_FORM_STATE row
            // for this human's business form.
            int nextState = GetNextState(this.state, this.business_form);
            ChangeState(nextState);
        }
        /// <summary>
        /// 引数のステートの次のステートを返す.
        /// </summary>
        /// <param name="now_state">現在ステート.</param>
        /// <param name="in_business_form">ビジネスフォームID.</param>
        /// <returns>引数の条件における次のステート.</returns>
        private int GetNextState(int now_state,
                                 int in_business_form)
        {
            // If now_state does not appear in the row, num stays 0 and the row's second entry is
            // returned.
            int num = 0;
            for (int i = 0; i < BUSINESS_FORM_STATE[in_business_form].Length; i++)
            {
                if (now_state == BUSINESS_FORM_STATE[in_business_form][i])
                {
                    num = i;
                    break;
                }
            }
            // The entry after the first match is returned. For example, in a row of 1, 2, 5 with
            // state 2, the result is 5.
            return BUSINESS_FORM_STATE[in_business_form][num + 1];
        }
    }
}
