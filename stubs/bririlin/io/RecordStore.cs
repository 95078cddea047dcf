// Stand-in for bririlin's RecordStore: each record is a file <save folder>/rs<store>/<index>.dat; the host sets the folder.
using System;
using System.IO;

namespace bririlin.unity.io
{
	public class RecordStore
	{
		private static readonly object lock_ = new object();

		private static string saveDir_ = Path.Combine(AppContext.BaseDirectory, "save");

		private readonly int id_;

		private RecordStore(int id)
		{
			id_ = id;
		}

		// セーブフォルダ（ホスト・テストが起動前に決める。既定は実行フォルダの save）
		public static string SaveDir
		{
			get { return saveDir_; }
			set { saveDir_ = value; }
		}

		private static string StoreDir(int id)
		{
			return Path.Combine(saveDir_, "rs" + id);
		}

		private static string RecordPath(int id, int index)
		{
			return Path.Combine(StoreDir(id), index + ".dat");
		}

		public static void CreateRecordStore()
		{
			lock (lock_)
			{
				Directory.CreateDirectory(StoreDir(0));
				Directory.CreateDirectory(StoreDir(1));
			}
		}

		public static RecordStore OpenRecordStore(int id)
		{
			lock (lock_)
			{
				Directory.CreateDirectory(StoreDir(id));
				return new RecordStore(id);
			}
		}

		public static byte[] ReadRecord(int id, int index)
		{
			lock (lock_)
			{
				string path = RecordPath(id, index);
				if (!File.Exists(path)) throw new IOException("record " + id + "/" + index + " not found");
				return File.ReadAllBytes(path);
			}
		}

		public byte[] ReadRecord(int index)
		{
			return ReadRecord(id_, index);
		}

		public int GetNumRecords()
		{
			lock (lock_)
			{
				int n = 0;
				while (File.Exists(RecordPath(id_, n))) n++;
				return n;
			}
		}

		// size バイト（0 埋め）の記録を末尾に足す
		public void AddRecord(int size)
		{
			AddRecord(new byte[size]);
		}

		public void AddRecord(byte[] data)
		{
			lock (lock_)
			{
				File.WriteAllBytes(RecordPath(id_, GetNumRecords()), data);
			}
		}

		public void WriteRecord(int index, byte[] data)
		{
			lock (lock_)
			{
				// 末尾より先なら、間を空の記録で埋める
				for (int i = GetNumRecords(); i < index; i++)
				{
					File.WriteAllBytes(RecordPath(id_, i), new byte[0]);
				}
				File.WriteAllBytes(RecordPath(id_, index), data);
			}
		}

		public void RemoveLastRecord()
		{
			lock (lock_)
			{
				int n = GetNumRecords();
				if (n > 0) File.Delete(RecordPath(id_, n - 1));
			}
		}

		public void CloseRecordStore()
		{
		}
	}
}
