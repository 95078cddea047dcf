/*
 * Restores a saved game and provides drawing, hit-test and formatting helpers. LoadGame resets
 * state with NewGame and reads one record into a Property, then fills the existing object arrays
 * from its bins sections in a fixed order. It then rebuilds the maps from bins[15] over several
 * passes. Those passes detach a store slot whose id repeats an earlier slot's, shrink a store
 * whose map fails to read, and move a lone second store from slot 2 to slot 1. The drawing methods
 * place shapes on a 240-wide layout pushed down by half of VIEW_Y, and they draw Seb sprite
 * frames.
 */
using System;

namespace main
{
	public partial class AppData
	{
		/// <summary>
		/// The slot number is written to sysSave_ and saved before the record is read, so it is
		/// stored even if the load then throws. Any exception other than one caught while reading a
		/// map leaves the method after the finally block, and the filter and flag updates at the
		/// end are then skipped.
		/// </summary>
		public void LoadGame(int slot, bool auto)
		{
			NewGame(slot, string.Empty);
			data.PlayerData pData = data.PlayerData.GetInstance();
			bririlin.unity.io.RecordStore rms = null;
			java.io.ByteArrayInputStream bais = null;
			currentSaveSlot_ = slot;
			sysSave_.ints[8] = slot;
			SaveSystem();
			try
			{
				rms = bririlin.unity.io.RecordStore.OpenRecordStore(0);
				int size;
				// The record number depends on the kind of save: slot 0 reads record 1 for a
				// manual load and record 3 for an auto load.
				byte[] saveData = bririlin.unity.io.RecordStore.ReadRecord(0, (auto) ? (3 + currentSaveSlot_) : (1 + currentSaveSlot_));
				// A fresh Property is built from the default tables before Load runs, so fields
				// missing from the data keep their defaults.
				save_ = new bririlin.unity.util.Property(defSaveP_, defSaveI_, defSaveL_, defSaveS_, defSaveB_);
				save_.Load(saveData);
				// save_.ints[16] only chooses the log tag here. It is reset to 0 at the end of a
				// load that completes.
				if (bririlin.common.cfg.Config.PRINT) bririlin.unity.util.Log.Info("LoadGame" + (((save_.ints[16] != 1)) ? "[NORMAL]" : "[OLD_LOAD]"), null);
				//event数の長さに合わせる
				eventNum_ = new int[eventData_.Length];
				// Copies only as many entries as both arrays hold. With 120 saved entries and 150
				// events, entries 120 to 149 stay 0. With 200 saved entries, the extra 50 are
				// dropped.
				java.lang.JSystem.Arraycopy(save_.pros[0].ints, 0, eventNum_, 0, System.Math.Min(save_.pros[0].ints.Length, eventNum_.Length));

				delayEvents_ = new java.util.Vector();
				bais = new java.io.ByteArrayInputStream(save_.bins[18]);
				// bins[18] starts with a count, followed by that many DelayEvent records.
				size = bririlin.unity.util.StreamUtil.ReadInt(bais);
				for (int i = 0; i < size; i++)
				{
					var delayEvent = new game.DelayEvent();
					delayEvent.Deserialize(bais);
					delayEvents_.AddElement(delayEvent);
				}
				bais.Close();
				bais = new java.io.ByteArrayInputStream(save_.bins[0]);
				data.PlayerData.GetInstance().Deserialize(bais);
				bais.Close();
				// Each section from bins[1] to bins[12] is read into an array that already exists,
				// one Deserialize per element. The count read therefore comes from the current
				// array length, not from the data.
				bais = new java.io.ByteArrayInputStream(save_.bins[1]);
				for (int i = 0; i < clerkData_.Length; i++)
				{
					clerkData_[i].Deserialize(bais);
				}
				bais.Close();
				bais = new java.io.ByteArrayInputStream(save_.bins[2]);
				for (int i = 0; i < store_.Length; i++)
				{
					store_[i].Deserialize(bais);
				}
				bais.Close();
				bais = new java.io.ByteArrayInputStream(save_.bins[3]);
				for (int i = 0; i < furnitureSet_.Length; i++)
				{
					furnitureSet_[i].Deserialize(bais);
				}
				bais.Close();
				bais = new java.io.ByteArrayInputStream(save_.bins[4]);
				for (int i = 0; i < layout_.Length; i++)
				{
					layout_[i].Deserialize(bais);
				}
				bais.Close();
				bais = new java.io.ByteArrayInputStream(save_.bins[5]);
				for (int i = 0; i < menu_.Length; i++)
				{
					menu_[i].Deserialize(bais);
				}
				bais.Close();
				bais = new java.io.ByteArrayInputStream(save_.bins[6]);
				for (int i = 0; i < recipe_.Length; i++)
				{
					recipe_[i].Deserialize(bais);
				}
				bais.Close();
				bais = new java.io.ByteArrayInputStream(save_.bins[7]);
				for (int i = 0; i < food_.Length; i++)
				{
					food_[i].Deserialize(bais);
				}
				bais.Close();
				bais = new java.io.ByteArrayInputStream(save_.bins[8]);
				for (int i = 0; i < job_.Length; i++)
				{
					job_[i].Deserialize(bais);
				}
				bais.Close();
				bais = new java.io.ByteArrayInputStream(save_.bins[9]);
				for (int i = 0; i < mplan_.Length; i++)
				{
					mplan_[i].Deserialize(bais);
				}
				bais.Close();
				bais = new java.io.ByteArrayInputStream(save_.bins[10]);
				for (int i = 0; i < guest_.Length; i++)
				{
					guest_[i].Deserialize(bais);
				}
				bais.Close();
				bais = new java.io.ByteArrayInputStream(save_.bins[11]);
				for (int i = 0; i < generation_.Length; i++)
				{
					generation_[i].Deserialize(bais);
				}
				bais.Close();
				bais = new java.io.ByteArrayInputStream(save_.bins[12]);
				for (int i = 0; i < fs_.Length; i++)
				{
					fs_[i].Deserialize(bais);
				}
				bais.Close();
				bais = new java.io.ByteArrayInputStream(save_.bins[13]);
				camera.Deserialize(bais);
				bais.Close();
				bais = new java.io.ByteArrayInputStream(save_.bins[14]);
				hm.Deserialize(bais);
				bais.Close();
				// Holds one store id per map slot. It is indexed by map slot j, so it assumes
				// maps_ has at most three entries.
				int[] tmpIntExSaveStore_id = new int[3];
				for (int i = 0; i < tmpIntExSaveStore_id.Length; i++)
				{
					tmpIntExSaveStore_id[i] = -1;
				}
				int tmpIntNowLoadFinish_index = -1;
				// Makes up to four passes, each re-reading bins[15] from its start. A pass ends
				// early when a map fails to read, after that store's capacity is shrunk. The loop
				// stops once a pass reaches slot 2.
				for (int i = 0; i < 4; i++)
				{
					bais = new java.io.ByteArrayInputStream(save_.bins[15]);
					for (int j = 0; j < maps_.Length; j++)
					{
						// Each map entry begins with a saved map index. A value of -1 marks an
						// empty slot, and no map data is read for it.
						int nowStoreIndex = bririlin.unity.util.StreamUtil.ReadInt(bais);
						if (nowStoreIndex == -1)
						{
							tmpIntNowLoadFinish_index = j;
							continue;
						}
						if (pData.now_store[j] == null)
						{
							tmpIntNowLoadFinish_index = j;
							continue;
						}
						int store_id = pData.now_store[j].id_;
						tmpIntExSaveStore_id[j] = store_id;
						if (bririlin.common.cfg.Config.PRINT) bririlin.unity.util.Log.Info("■AppData.java loadGame() i=" + j + ", nowStoreIndex=" + nowStoreIndex + ", store_id=" + store_id, null);
						// A store id that matches an earlier slot's id detaches slot j: its store
						// and map are cleared and the current store index goes back to 0. Because
						// pData is changed, later passes find that slot null and skip it.
						if (0 < j)
						{
							bool path = false;
							for (int k = j - 1; 0 <= k; k--)
							{
								if (tmpIntExSaveStore_id[j] == tmpIntExSaveStore_id[k])
								{
									if (bririlin.common.cfg.Config.PRINT) bririlin.unity.util.Log.Info("■AppData.java loadGame() i=" + j + ", j=" + k + ", nowStoreIndex=" + nowStoreIndex + ", のnow_store, mapの接続を解除します(マップ接続解除)", null);
									tmpIntExSaveStore_id[j] = -1;
									pData.now_store[j] = null;
									// Store count drops by one but never below 1. For example,
									// with two stores it becomes 1, and with one store it stays 1.
									pData.nowStoreNum = ClampMin(pData.nowStoreNum - 1, 1);
									maps_[j] = null;
									SetNowStoreIndex(0);
									if (mplan_[2].state_ == 2) mplan_[2].ChangeState(1);
									path = true;
									break;
								}
							}
							if (path)
							{
								tmpIntNowLoadFinish_index = j;
								continue;
							}
						}
						try
						{
							if (bririlin.common.cfg.Config.PRINT) bririlin.unity.util.Log.Info("■AppData.java loadGame() chhh i=" + j + ", nowStoreIndex=" + nowStoreIndex + ", store_id=" + store_id, null);
							if (nowStoreIndex == -1)
							{
							}
							else
							{
								// The map is placed by its saved index, not by the loop slot j.
								maps_[nowStoreIndex] = new game.Map(nowStoreIndex);
								maps_[nowStoreIndex].Deserialize(bais);
							}
							tmpIntNowLoadFinish_index = j;
						}
						catch (System.Exception)
						{
							if (nowStoreIndex != -1 && pData.now_store[nowStoreIndex] != null)
							{
								if (bririlin.common.cfg.Config.PRINT) bririlin.unity.util.Log.Info("■AppData.java loadGame() エラーの増築数 p_data.now_store[" + nowStoreIndex + "].extend_num = " + pData.now_store[nowStoreIndex].extend_num, null);
								data.Store nows = pData.now_store[nowStoreIndex];
								// On a read failure the store loses one extension level, and the
								// count of extensions available to the player goes up by one.
								nows.extend_num = ClampMin(nows.extend_num - 1, 0);
								pData.extendable_num_++;
								//店の容量拡大
								int[] m_s = new int[nows.menu_set.Length];
								int[] m_s2 = new int[nows.menu_stock.Length];
								int[] c_k = new int[nows.clerk_kitchen.Length];
								int[] c_h = new int[nows.clerk_hall.Length];
								//データ保存
								for (int t = 0; t < m_s.Length; t++)
								{
									m_s[t] = nows.menu_set[t];
								}
								for (int t = 0; t < m_s2.Length; t++)
								{
									m_s2[t] = nows.menu_stock[t];
								}
								for (int t = 0; t < c_k.Length; t++)
								{
									c_k[t] = nows.clerk_kitchen[t];
								}
								for (int t = 0; t < c_h.Length; t++)
								{
									c_h[t] = nows.clerk_hall[t];
								}
								//容量拡張
								nows.menu_set = new int[nows.capa_menuNum_[nows.extend_num]];
								nows.menu_stock = new int[nows.capa_menuNum_[nows.extend_num]];
								nows.clerk_kitchen = new int[nows.capa_kitNum_[nows.extend_num]];
								nows.clerk_hall = new int[nows.capa_hallNum_[nows.extend_num]];

								for (int t = 0; t < m_s.Length; t++)
								{
									if (t < nows.menu_set.Length)
									{
										nows.menu_set[t] = m_s[t];
									}
								}
								for (int t = 0; t < m_s2.Length; t++)
								{
									if (t < nows.menu_stock.Length)
									{
										nows.menu_stock[t] = m_s2[t];
									}
								}
								for (int t = 0; t < c_k.Length; t++)
								{
									if (t < nows.clerk_kitchen.Length)
									{
										nows.clerk_kitchen[t] = c_k[t];
									}
									else
									{
										if (c_k[t] != -1)
										{
											pData.clerks_stock.AddElement(new java.lang.JInteger(c_k[t]));
										}
									}
								}
								for (int t = 0; t < c_h.Length; t++)
								{
									if (t < nows.clerk_hall.Length)
									{
										nows.clerk_hall[t] = c_h[t];
									}
									else
									{
										if (c_h[t] != -1)
										{
											pData.clerks_stock.AddElement(new java.lang.JInteger(c_h[t]));
										}
									}
								}
								// Ends this pass after shrinking, so the outer loop retries with
								// the smaller store.
								break;
							}
						}
					}
					bais.Close();
					if (bririlin.common.cfg.Config.PRINT) bririlin.unity.util.Log.Info("■AppData.java loadGame() loadFinish_index = " + tmpIntNowLoadFinish_index, null);
					if (tmpIntNowLoadFinish_index == 2) break;
				}
				// Runs when exactly two stores exist but the second one sits in slot 2. It moves
				// that store to slot 1 and reloads the first two non-empty maps into maps_[0] and
				// maps_[1], in stream order. A failed map here is only logged.
				if (pData.nowStoreNum == 2 && pData.now_store[1] == null && pData.now_store[2] != null)
				{
					data.Store tmpStore = pData.now_store[2];
					pData.now_store[1] = tmpStore;
					pData.now_store[2] = null;
					int mapI = 0;
					bais = new java.io.ByteArrayInputStream(save_.bins[15]);
					for (int i = 0; i < 3; i++)
					{
						int nowStoreIndex = bririlin.unity.util.StreamUtil.ReadInt(bais);
						try
						{
							if (nowStoreIndex == -1)
							{
							}
							else
							{
								maps_[mapI] = new game.Map(mapI);
								maps_[mapI].Deserialize(bais);
								mapI++;
								if (mapI == 2)
								{
									break;
								}
							}
						}
						catch (System.Exception e)
						{
							bririlin.unity.util.Log.Info(e);
						}
					}
					bais.Close();
					// Clears the dish, human, clerk and group lists for slots 1 and 2, so none of
					// their saved entries are kept after the move.
					if (0 < hm.dishs[1].Size())
					{
						hm.dishs[1].RemoveAllElements();
					}
					if (0 < hm.dishs[2].Size())
					{
						hm.dishs[2].RemoveAllElements();
					}
					if (0 < hm.humans_s[1].Size())
					{
						hm.humans_s[1].RemoveAllElements();
					}
					if (0 < hm.humans_s[2].Size())
					{
						hm.humans_s[2].RemoveAllElements();
					}
					if (0 < hm.clerks_s[1].Size())
					{
						hm.clerks_s[1].RemoveAllElements();
					}
					if (0 < hm.clerks_s[2].Size())
					{
						hm.clerks_s[2].RemoveAllElements();
					}
					if (0 < hm.groups_s[1].Size())
					{
						hm.groups_s[1].RemoveAllElements();
					}
					if (0 < hm.groups_s[2].Size())
					{
						hm.groups_s[2].RemoveAllElements();
					}
					ChSetTable();
					// Makes the code after Deserialize2 clear slot 1 again and re-add that store's
					// clerks.
					flg_bugIndex2on1 = true;
				}
				for (int i = 0; i < tmpIntExSaveStore_id.Length; i++)
				{
					tmpIntExSaveStore_id[i] = -1;
				}
				// Runs when the retry passes never reached slot 2. This pass compares saved map
				// indexes rather than store ids. Two -1 entries also count as equal, so the later
				// empty slot is detached as well. A read failure ends this pass.
				if (tmpIntNowLoadFinish_index != 2)
				{
					bais = new java.io.ByteArrayInputStream(save_.bins[15]);
					for (int j = 0; j < maps_.Length; j++)
					{
						int nowStoreIndex = bririlin.unity.util.StreamUtil.ReadInt(bais);
						tmpIntExSaveStore_id[j] = nowStoreIndex;
						if (bririlin.common.cfg.Config.PRINT) bririlin.unity.util.Log.Info("■AppData.java loadGame() i=" + j + ", nowStoreIndex=" + nowStoreIndex, null);
						if (0 < j)
						{
							bool path2 = false;
							for (int k2 = j - 1; 0 <= k2; k2--)
							{
								if (tmpIntExSaveStore_id[j] == tmpIntExSaveStore_id[k2])
								{
									if (bririlin.common.cfg.Config.PRINT) bririlin.unity.util.Log.Info("■AppData.java loadGame() i=" + j + ", j=" + k2 + ", nowStoreIndex=" + nowStoreIndex + ", のnow_store, mapの接続を解除します(マップ接続解除)", null);
									tmpIntExSaveStore_id[j] = -1;
									pData.now_store[j] = null;
									pData.nowStoreNum = ClampMin(pData.nowStoreNum - 1, 1);
									maps_[j] = null;
									SetNowStoreIndex(0);
									if (mplan_[2].state_ == 2) mplan_[2].ChangeState(1);
									path2 = true;
									break;
								}
							}
							if (path2)
							{
								tmpIntNowLoadFinish_index = j;
								continue;
							}
						}
						try
						{
							if (nowStoreIndex == -1)
							{
							}
							else
							{
								maps_[nowStoreIndex] = new game.Map(nowStoreIndex);
								maps_[nowStoreIndex].Deserialize(bais);
							}
							tmpIntNowLoadFinish_index = j;
						}
						catch (System.Exception)
						{
							break;
						}
					}
					bais.Close();
					ChSetTable();
				}
				// Walks backwards so that RemoveElementAt does not shift entries that have not yet
				// been checked.
				for (int i = pData.clerks_stock.Size() - 1; 0 <= i; i--)
				{
					int e = ((java.lang.JInteger)pData.clerks_stock.ElementAt(i)).IntValue();
					if (e == -1)
					{
						pData.clerks_stock.RemoveElementAt(i);
					}
				}
				// Marks each clerk that has state_ 0, sits in any store's kitchen or hall, or is
				// already stocked. Each unmarked clerk is appended to clerks_stock. For example,
				// clerk 7 with state_ 1, no seat and not stocked is added as 7.
				bool[] tmpBoolCheckClerk = new bool[clerkData_.Length];
				for (int i = 0; i < tmpBoolCheckClerk.Length; i++)
				{
					tmpBoolCheckClerk[i] = false;
				}
				for (int i = 0; i < clerkData_.Length; i++)
				{
					if (clerkData_[i].state_ == 0)
					{
						tmpBoolCheckClerk[i] = true;
					}
				}
				for (int i = 0; i < pData.now_store.Length; i++)
				{
					if (pData.now_store[i] == null)
					{
						continue;
					}
					data.Store tmpNowStore = pData.now_store[i];
					for (int j = 0; j < tmpNowStore.clerk_kitchen.Length; j++)
					{
						if (tmpNowStore.clerk_kitchen[j] == -1)
						{
							continue;
						}
						tmpBoolCheckClerk[tmpNowStore.clerk_kitchen[j]] = true;
					}
					for (int j = 0; j < tmpNowStore.clerk_hall.Length; j++)
					{
						if (tmpNowStore.clerk_hall[j] == -1)
						{
							continue;
						}
						tmpBoolCheckClerk[tmpNowStore.clerk_hall[j]] = true;
					}
				}
				for (int i = 0; i < pData.clerks_stock.Size(); i++)
				{
					int e = ((java.lang.JInteger)pData.clerks_stock.ElementAt(i)).IntValue();
					if (e == -1)
					{
						continue;
					}
					tmpBoolCheckClerk[e] = true;
				}
				for (int i = 0; i < tmpBoolCheckClerk.Length; i++)
				{
					if (tmpBoolCheckClerk[i])
					{
						continue;
					}
					pData.clerks_stock.AddElement(new java.lang.JInteger(i));
				}
				// A last pass over now_store detaches any slot whose store id repeats an earlier
				// slot's id, whichever pass above left the stores in place.
				for (int i = 0; i < tmpIntExSaveStore_id.Length; i++)
				{
					tmpIntExSaveStore_id[i] = -1;
				}
				for (int i = 0; i < pData.now_store.Length; i++)
				{
					if (pData.now_store[i] == null)
					{
						continue;
					}
					tmpIntExSaveStore_id[i] = pData.now_store[i].id_;
					if (bririlin.common.cfg.Config.PRINT) bririlin.unity.util.Log.Info("■AppData.java loadGame() 重複チェック(store_id) i=" + i + ", store_id=" + pData.now_store[i].id_, null);
					if (i == 0)
					{
						continue;
					}
					for (int j = i - 1; 0 <= j; j--)
					{
						if (tmpIntExSaveStore_id[i] == tmpIntExSaveStore_id[j])
						{
							if (bririlin.common.cfg.Config.PRINT) bririlin.unity.util.Log.Info("■AppData.java loadGame() 重複チェック(store_id) i=" + i + ", のnow_store, mapの接続を解除します", null);
							tmpIntExSaveStore_id[i] = -1;
							pData.now_store[i] = null;
							pData.nowStoreNum = ClampMin(pData.nowStoreNum - 1, 1);
							maps_[i] = null;
							SetNowStoreIndex(0);
							if (mplan_[2].state_ == 2) mplan_[2].ChangeState(1);
							break;
						}
					}
				}
				// Sets state_ directly instead of calling ChangeState, unlike the detach branches
				// above.
				if (CheckAlreadyEvent(RESCOM_IMG_CURTAIN) && pData.nowStoreNum == 2 && mplan_[2].state_ == 2)
				{
					mplan_[2].state_ = 1;
				}
				// The second deserialize phases run only after the stores and maps are final, so
				// they see the settled layout. Maps are given their slot index.
				hm.Deserialize2();
				for (int i = 0; i < maps_.Length; i++)
				{
					if (maps_[i] == null)
					{
						continue;
					}
					maps_[i].Deserialize2(i);
				}
				if (flg_bugIndex2on1)
				{
					if (0 < hm.dishs[1].Size())
					{
						hm.dishs[1].RemoveAllElements();
					}
					if (0 < hm.humans_s[1].Size())
					{
						hm.humans_s[1].RemoveAllElements();
					}
					if (0 < hm.clerks_s[1].Size())
					{
						hm.clerks_s[1].RemoveAllElements();
					}
					if (0 < hm.groups_s[1].Size())
					{
						hm.groups_s[1].RemoveAllElements();
					}
					// Clerks are re-added to slot 1 from that store's current kitchen and hall
					// seats, skipping -1.
					data.Store tmpRetryClerkChange = pData.now_store[1];
					for (int i = 0; i < tmpRetryClerkChange.clerk_kitchen.Length; i++)
					{
						if (tmpRetryClerkChange.clerk_kitchen[i] == -1)
						{
							continue;
						}
						data.ClerkData tmpClerkData = clerkData_[tmpRetryClerkChange.clerk_kitchen[i]];
						hm.AddClerk(1, tmpClerkData.jobInfo_, tmpClerkData.id_);
					}
					for (int i = 0; i < tmpRetryClerkChange.clerk_hall.Length; i++)
					{
						if (tmpRetryClerkChange.clerk_hall[i] == -1)
						{
							continue;
						}
						data.ClerkData tmpClerkData2 = clerkData_[tmpRetryClerkChange.clerk_hall[i]];
						hm.AddClerk(1, tmpClerkData2.jobInfo_, tmpClerkData2.id_);
					}
				}
				data.PlayerData.GetInstance().RefreshStoreParam();
			}
			finally
			{
				// Closes the stream and the record store on every path, including when an
				// exception propagates.
				if (bais != null)
				{
					bais.Close();
				}
				bais = null;
				if (rms != null)
				{
					rms.CloseRecordStore();
				}
				rms = null;
			}
			// Linear filtering is turned on only when save_.ints[12] is 1.
			canvas_.SetLinearFilterEnable(save_.ints[12] == 1);
			if (save_.ints[16] == 1)
			{
				save_.ints[16] = 0;
			}
		}

		public void DrawWindow(bririlin.unity.ui.Graphics g, int GWidth, int GHeight, int GTop, string T_S)
		{
			DrawWindow(g, GWidth, GHeight, GTop, T_S, 0);
		}

		/// <summary>
		/// Coordinates assume a 240x240 layout centred at x = 120, with OY pushed down by half of
		/// VIEW_Y. For example, with GWidth 200, GHeight 100, GTop 0 and OY 0, the fill starts at x
		/// 20 and at y VIEW_Y/2 + 70. The title strip from img[30] is 17 pixels tall.
		/// </summary>
		public void DrawWindow(bririlin.unity.ui.Graphics g, int GWidth, int GHeight, int GTop, string T_S, int OY)
		{
			bririlin.unity.ui.Font font_org = g.GetFont(null);
			int GWidth_org = 240;
			int GHeight_org = 240;
			OY += form.GameForm.VIEW_Y / 2;
			//窓描画
			g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(255, 235, 207));
			g.FillRect(120 - (GWidth / 2), OY + (GHeight_org / 2) - (GHeight / 2) + GTop, GWidth, (GHeight));
			//周りの枠
			g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(199, 146, 105));
			g.DrawRect((GWidth_org / 2) - (GWidth / 2) - 1, OY + (GHeight_org / 2) - (GHeight / 2) - 1 + GTop - 1, GWidth + 1, GHeight + 2);
			g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(239, 239, 221));
			g.DrawRect((GWidth_org / 2) - (GWidth / 2), OY + (GHeight_org / 2) - (GHeight / 2) - 1 + GTop, GWidth - 1, (GHeight));
			//windowTopUI
			g.DrawImage(resCom_.img[30], 120 - (GWidth / 2) + 1, OY + (GHeight_org / 2) - (GHeight / 2) + (GTop), 120 - (GWidth / 2) + 1, 0, GWidth - 2, 17);
			g.SetColor(form.SubForm.SC_WINDOW_TITLE);
			/** 名前テキスト描画 */
			if (T_S == null)
			{
				//null時は背景のみ
				return;
			}
			// Centres the title with the width given by the font that was current when the method
			// began.
			g.DrawString(T_S, 120 - font_org.StringWidth(T_S) / 2, (OY + (GHeight_org / 2) - (GHeight / 2) - 1 + (GTop) + 3));
		}

		public void DrawBox(bririlin.unity.ui.Graphics g, int BoxX1, int BoxY1, int BoxX2, int BoxY2)
		{
			DrawBox(g, BoxX1, BoxY1, BoxX2, BoxY2, 0);
		}

		/// <summary>
		/// Width and height come from the corners before the vertical shift. The fill is followed
		/// by three nested outlines inset by 0, 1 and 2 pixels. The seb[27] frames 0 to 3 are drawn
		/// at the top-left, top-right, bottom-right and bottom-left corners.
		/// </summary>
		public void DrawBox(bririlin.unity.ui.Graphics g, int BoxX1, int BoxY1, int BoxX2, int BoxY2, int OY)
		{
			int w = (BoxX2 - BoxX1);
			int h = (BoxY2 - BoxY1);
			BoxY1 += (form.GameForm.VIEW_Y / 2) + OY;
			BoxY2 += (form.GameForm.VIEW_Y / 2) + OY;
			g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(255, 255, 255));
			g.FillRect(BoxX1, BoxY1, (w), (h));
			g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(232, 187, 161));
			g.DrawRect(BoxX1, BoxY1, w - 1, h - 1);
			g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(242, 221, 225));
			g.DrawRect(BoxX1 + 1, BoxY1 + 1, (w - 2) - 1, (h - 2) - 1);
			g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(255, 255, 255));
			g.DrawRect(BoxX1 + 2, BoxY1 + 2, (w - 4) - 1, (h - 4) - 1);
			resCom_.seb[27].DrawFrame(g, BoxX1, BoxY1, resCom_.img, 0, -1);
			resCom_.seb[27].DrawFrame(g, BoxX2, BoxY1, resCom_.img, 1, -1);
			resCom_.seb[27].DrawFrame(g, BoxX2, BoxY2, resCom_.img, 2, -1);
			resCom_.seb[27].DrawFrame(g, BoxX1, BoxY2, resCom_.img, 3, -1);
		}

		/// <summary>
		/// The four edges stop r pixels short of each corner, and a 90-degree arc closes each
		/// corner. The start angles are 90 for top-left, 180 for bottom-left, 0 for top-right and
		/// 270 for bottom-right.
		/// </summary>
		public void DrawArcRect(bririlin.unity.ui.Graphics g, int x, int y, int w, int h, int r)
		{
			g.DrawLine(x, y + (r), x, y + (h) - (r), 1.0f);
			g.DrawLine(x + (w), y + r, x + (w), y + (h) - (r), 1.0f);
			g.DrawLine(x + r, y, x + (w) - (r), y, 1.0f);
			g.DrawLine(x + r, y + (h), x + (w) - (r), y + (h), 1.0f);
			g.DrawArc(x, y, (r * 2), (r * 2), 90, 90, 1.0f);
			g.DrawArc(x, y + (h) - (r * 2), (r * 2), (r * 2), 180, 90, 1.0f);
			g.DrawArc(x + (w) - (r * 2), y, (r * 2), (r * 2), 0, 90, 1.0f);
			g.DrawArc(x + (w) - (r * 2), y + (h) - (r * 2), (r * 2), (r * 2), 270, 90, 1.0f);
		}

		/// <summary>
		/// Four edge strips, a centre block and four quarter pies together cover the rounded shape.
		/// For example, w 20, h 10 and r 3 give side strips of 3x4, top and bottom strips of 14x3,
		/// and a centre of 14x4.
		/// </summary>
		public void FillArcRect(bririlin.unity.ui.Graphics g, int x, int y, int w, int h, int r)
		{
			int r2 = r * 2;
			g.FillRect(x, y + (r), (r), h - (r2));
			g.FillRect(x + (w) - (r), y + r, r, (h) - (r2));
			g.FillRect(x + r, y, (w) - (r2), r);
			g.FillRect(x + r, y + (h) - (r), (w) - (r2), r);
			g.FillRect(x + r, y + r, (w) - (r * 2), (h) - (r * 2));
			g.FillArc(x, y, (r * 2), (r * 2), 90, 90);
			g.FillArc(x, y + (h) - (r * 2), (r * 2), (r * 2), 180, 90);
			g.FillArc(x + (w) - (r * 2), y, (r * 2), (r * 2), 0, 90);
			g.FillArc(x + (w) - (r * 2), y + (h) - (r * 2), (r * 2), (r * 2), 270, 90);
		}

		/// <summary>
		/// The fill is inset by 1 on each side and the outline spans w-1 by h-1, so the outline
		/// surrounds the fill.
		/// </summary>
		public void DrawFillArcRect(bririlin.unity.ui.Graphics g, int x, int y, int w, int h, int r, int r0, int g0, int b0, int r1, int g1, int b1)
		{
			g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(r0, g0, b0));
			FillArcRect(g, x + 1, y + 1, w - 2, h - 2, r);
			g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(r1, g1, b1));
			DrawArcRect(g, x, y, w - 1, h - 1, r);
		}

		/// <summary>
		/// Each row of colors holds red, green and blue. Row 0 is the outer line, row 2 the top and
		/// left highlight, row 3 the bottom and right shadow, and row 1 the interior inset by 2.
		/// </summary>
		public void Draw3DBox(bririlin.unity.ui.Graphics g, int offset_x, int offset_y, int width, int height, int[][] colors)
		{
			int x = offset_x;
			int y = offset_y;
			int w = width;
			int h = height;
			//外側（線のみ）
			g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(colors[0][0], colors[0][1], colors[0][2]));
			g.DrawRect(x, y, w - 1, h - 1);
			//枠
			//内側１　明かるい側
			int ix = offset_x + 1;
			int iy = offset_y + 1;
			int iw = width - 2;
			int ih = height - 2;

			g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(colors[2][0], colors[2][1], colors[2][2]));
			g.DrawLine(ix, iy, ix + iw - 1, iy, 1.0f);
			g.DrawLine(ix, iy + 1, ix, iy + ih - 2, 1.0f);

			//暗い側
			g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(colors[3][0], colors[3][1], colors[3][2]));
			g.DrawLine(ix, iy + ih - 1, ix + iw - 1, iy + ih - 1, 1.0f);
			g.DrawLine(ix + iw - 1, iy + 1, ix + iw - 1, iy + ih - 2, 1.0f);
			//中身
			int ixx = offset_x + 2;
			int iyy = offset_y + 2;
			int iww = width - 4;
			int ihh = height - 4;
			g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(colors[1][0], colors[1][1], colors[1][2]));
			g.FillRect(ixx, iyy, iww, ihh);
		}

		public bool IsTopForm(bririlin.unity.form.FormBase formBase)
		{
			form.FormManager fm = form.FormManager.GetInstance();
			// Compares by reference against the form on top of the FormManager.
			return formBase == fm.GetTopForm();
		}

		public int DrawSeb(bririlin.unity.ui.Graphics g, int x, int y, bririlin.unity.ui.Seb seb, bririlin.unity.ui.Image[] imgs, int frame, int w1000, int h1000)
		{
			return DrawSeb(g, x, y, seb, imgs, frame, w1000, h1000, -1, -1);
		}

		/// <summary>
		/// w1000 and h1000 scale each sprite over EVA_MAX and are clamped to 0..EVA_MAX. If either
		/// is 0, nothing is drawn and x comes back. A max of -1 uses the sprite's own size from
		/// fields 4 and 5, so at half of EVA_MAX a 40-wide sprite draws 20 wide. Returns the
		/// rightmost x that any sprite reaches.
		/// </summary>
		public int DrawSeb(bririlin.unity.ui.Graphics g, int x, int y, bririlin.unity.ui.Seb seb, bririlin.unity.ui.Image[] imgs, int frame, int w1000, int h1000, int maxWidth, int maxHeight)
		{
			int retX = x;
			w1000 = Clamp(w1000, 0, AppData.EVA_MAX);
			h1000 = Clamp(h1000, 0, AppData.EVA_MAX);
			if (w1000 <= 0 || h1000 <= 0)
			{
				return retX;
			}
			int[][] array = seb.GetSprites(frame);
			for (int i = 0; i < array.Length; i++)
			{
				int[] tmpSpriteData = array[i];
				int _maxWidth = maxWidth;
				int _maxHeight = maxHeight;
				if (_maxWidth == -1) _maxWidth = tmpSpriteData[4];
				if (_maxHeight == -1) _maxHeight = tmpSpriteData[5];
				bririlin.unity.ui.Image tmpImage = imgs[tmpSpriteData[1]];
				g.DrawImage(tmpImage, x + tmpSpriteData[6], y + tmpSpriteData[7], tmpSpriteData[2], tmpSpriteData[3], ((_maxWidth * w1000) / AppData.EVA_MAX), ((_maxHeight * h1000) / AppData.EVA_MAX));
				int tmpXX = x + tmpSpriteData[6] + ((_maxWidth * w1000) / AppData.EVA_MAX);
				if (retX < tmpXX)
				{
					retX = tmpXX;
				}
			}
			return retX;
		}

		/// <summary>
		/// Moves the source x by ucnt sprite widths, which picks the ucnt-th cell of a horizontal
		/// strip. Both branches make the same call.
		/// </summary>
		public void DrawSeb(bririlin.unity.ui.Graphics g, int x, int y, bririlin.unity.ui.Seb seb, bririlin.unity.ui.Image[] imgs, int frame, int ucnt)
		{
			int[][] array = seb.GetSprites(frame);
			for (int i = 0; i < array.Length; i++)
			{
				int[] tmpSpriteData = array[i];
				bririlin.unity.ui.Image tmpImage = imgs[tmpSpriteData[1]];
				// 連続画像パーツ切り出し改善
				if ((tmpSpriteData[2] + ucnt * tmpSpriteData[4] + tmpSpriteData[4]) < tmpImage.GetWidth())
					g.DrawImage(tmpImage, x + tmpSpriteData[6], y + tmpSpriteData[7], tmpSpriteData[2] + ucnt * tmpSpriteData[4], tmpSpriteData[3], tmpSpriteData[4], tmpSpriteData[5]);
				else
					g.DrawImage(tmpImage, x + tmpSpriteData[6], y + tmpSpriteData[7], tmpSpriteData[2] + ucnt * tmpSpriteData[4], tmpSpriteData[3], tmpSpriteData[4], tmpSpriteData[5]);
			}
		}

		/// <summary>
		/// Works like the ucnt version but moves the source y by vcnt sprite heights.
		/// </summary>
		public void DrawSebV(bririlin.unity.ui.Graphics g, int x, int y, bririlin.unity.ui.Seb seb, bririlin.unity.ui.Image[] imgs, int frame, int vcnt)
		{
			int[][] array = seb.GetSprites(frame);
			for (int i = 0; i < array.Length; i++)
			{
				int[] tmpSpriteData = array[i];
				bririlin.unity.ui.Image tmpImage = imgs[tmpSpriteData[1]];
				// 連続画像パーツ切り出し改善
				if ((tmpSpriteData[3] + vcnt * tmpSpriteData[5] + tmpSpriteData[5]) < tmpImage.GetHeight())
					g.DrawImage(tmpImage, x + tmpSpriteData[6], y + tmpSpriteData[7], tmpSpriteData[2], tmpSpriteData[3] + vcnt * tmpSpriteData[5], tmpSpriteData[4], tmpSpriteData[5]);
				else
					g.DrawImage(tmpImage, x + tmpSpriteData[6], y + tmpSpriteData[7], tmpSpriteData[2], tmpSpriteData[3] + vcnt * tmpSpriteData[5], tmpSpriteData[4], tmpSpriteData[5]);
			}
		}

		/// <summary>
		/// Skips a null seb, a null image, a null frame, null sprites and sprites with a negative
		/// field 1. Every remaining sprite draws from the one given image.
		/// </summary>
		public void DrawSeb(bririlin.unity.ui.Graphics g, int x, int y, bririlin.unity.ui.Seb seb, bririlin.unity.ui.Image img, int frame)
		{
			if (seb == null || img == null)
			{
				return;
			}
			int[][] svs = seb.GetSprites(frame);
			if (svs == null)
			{
				return;
			}
			for (int i = 0; i < svs.Length; i++)
			{
				int[] data = svs[i];
				if (data == null)
				{
					continue;
				}
				if (data[1] < 0)
				{
					continue;
				}
				g.DrawImage(img, x + data[6], y + data[7], data[2], data[3], data[4], data[5]);
			}
		}

		/// <summary>
		/// Mirrors only the draw position about x: the sprite ends at x minus its offset instead of
		/// starting there. Sprites with a negative field 1 are skipped.
		/// </summary>
		public void DrawSebReverse(bririlin.unity.ui.Graphics g, int x, int y, bririlin.unity.ui.Seb seb, int frame, bririlin.unity.ui.Image[] imgs)
		{
			int[][] array = seb.GetSprites(frame);
			for (int i = 0; i < array.Length; i++)
			{
				int[] tmpSpriteData = array[i];
				if (tmpSpriteData[1] < 0)
				{
					continue;
				}
				g.DrawImage(imgs[tmpSpriteData[1]], x - tmpSpriteData[6] - tmpSpriteData[4], y + tmpSpriteData[7], tmpSpriteData[2], tmpSpriteData[3], tmpSpriteData[4], tmpSpriteData[5]);
			}
		}

		/// <summary>
		/// Uses strict comparisons, so a point on an edge does not count as inside.
		/// </summary>
		public static bool ColRect(int x, int y, int left, int top, int right, int bottom)
		{
			return left < x && x < right && top < y && y < bottom;
		}

		/// <summary>
		/// Touching edges count as overlap. For example, right1 = 10 and left2 = 10 gives true.
		/// </summary>
		public static bool ColRect(int left1, int top1, int right1, int bottom1, int left2, int top2, int right2, int bottom2)
		{
			return !(right1 < left2 || bottom1 < top2 || left1 > right2 || top1 > bottom2);
		}

		public static bool ColRect(float left1, float top1, float right1, float bottom1, float left2, float top2, float right2, float bottom2)
		{
			if (right1 < left2)
			{
				return false;
			}
			if (bottom1 < top2)
			{
				return false;
			}
			if (left1 > right2)
			{
				return false;
			}
			if (top1 > bottom2)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Works from the last digit backwards and adds a comma before every third digit. For
		/// example, -1234567 gives "-1,234,567".
		/// </summary>
		public static string CommaSeparate(long value)
		{
			bool minus = value < 0;
			if (minus)
			{
				value = -value;
			}
			string str = string.Empty + value;
			string retstr = string.Empty;
			int i = 0;
			for (int j = java.lang.StringEx.Length(str) - 1; 0 <= j; j--)
			{
				if (0 < i && i % 3 == 0)
				{
					retstr = ',' + retstr;
				}
				retstr = java.lang.StringEx.CharAt(str, j) + retstr;
				i++;
			}
			if (minus)
			{
				retstr = "-" + retstr;
			}
			return retstr;
		}

		/// <summary>
		/// Returns the shared tmpInt4_ buffer as x, y, width and height. The next call overwrites
		/// it, so callers must copy it if they need to keep it.
		/// </summary>
		public int[] GetBRectSeb(bririlin.unity.ui.Seb seb, int x, int y, int frame)
		{
			int[] br = seb.GetBoundingRect();
			tmpInt4_[0] = x + br[0];
			tmpInt4_[1] = y + br[1];
			tmpInt4_[2] = br[2];
			tmpInt4_[3] = br[3];
			return tmpInt4_;
		}

		//===========================================================================================================
		// 時間の進み方(ゲーム画面)
		//===========================================================================================================
		//体感時間(秒)：1日(WEEK_SECOND)をこの秒数で進めた時の速さ
		public static int DAY_SECOND1 = 240;//営業中
		public static int DAY_SECOND2 = 120;//閉店～24:00
		public static int DAY_SECOND3 = 120;//24:00～6:00
		public static int DAY_SECOND4 = 120;//6:00～開店
		//1フレームで進むsave_.ints[SAVEI_TIME]の量(20fps)
		public static int FRAME_TIME1 = WEEK_SECOND / (DAY_SECOND1 * 20);
		public static int FRAME_TIME2 = WEEK_SECOND / (DAY_SECOND2 * 20);
		public static int FRAME_TIME3 = WEEK_SECOND / (DAY_SECOND3 * 20);
		public static int FRAME_TIME4 = WEEK_SECOND / (DAY_SECOND4 * 20);
	}
}
