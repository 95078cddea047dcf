/*
 * Plain holder for a result string and an integer ID, with no behavior of its own.
 */
namespace form
{
	/* 文字入力の結果（SubForm.keyboard_で受け取る） */
	public class KeyboardForm {
		public string resultText_;
		public int inputID_;
	}
}
