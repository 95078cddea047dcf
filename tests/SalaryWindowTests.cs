/*
 * Checks that the month-end payday opens the salary window only when there is salary to pay. Open
 * scans every form in the FormManager for a SubForm of a given type. ToMonthEnd sets the clock
 * near the end of WEEK_SECOND and plays until the month number changes.
 */
using data;
using form;
using main;
using Xunit;

namespace tests
{
	/// <summary>給料日の窓: 給料を払った月末だけ、給料日の会話の後に給料の窓が出る</summary>
	public class SalaryWindowTests
	{
		private static bool Open(int type)
		{
			FormManager fm = FormManager.GetInstance();
			for (int i = 0; i < fm.GetFormsNum(); i++)
			{
				if (fm.GetForm(i) is SubForm && ((SubForm)fm.GetForm(i)).type_ == type)
				{
					return true;
				}
			}
			return false;
		}

		private static void ToMonthEnd(GameRun run, int month)
		{
			// Setting the time 40 short of WEEK_SECOND leaves only a short stretch of play before
			// the month turns.
			run.Ap.save_.ints[AppData.SAVEI_TIME] = AppData.WEEK_SECOND - 40;
			run.Ap.frmGame_.SetGameSec();
			GameScreenTests.Play(run, () => run.Ap.save_.ints[AppData.SAVEI_MONTH] == month, 100, "month " + month);
		}

		[Fact]
		public void PaydayOpensTheSalaryWindowOnlyWhenSalariesArePaid()
		{
			GameRun run = GameScreenTests.NewGame(0);
			PlayerData p = PlayerData.GetInstance();
			Assert.True(p.GetSalaryPay() > 0);
			ToMonthEnd(run, 1);
			Assert.True(Open(SubForm.TYPE_PAYSALARY));
			// 給料日の会話を閉じると給料の窓、決定で店員ごとの給料の一覧
			run.Until(() => run.Screen().Contains("お給料"), 50, "the salary talk");
			// SELECT is pressed at most 20 times, paging through the payday talk until the salary
			// window is on top.
			for (int i = 0; i < 20 && ((SubForm)run.Top).type_ != SubForm.TYPE_PAYSALARY; i++)
			{
				run.Key("SELECT");
			}
			Assert.Equal(SubForm.TYPE_PAYSALARY, ((SubForm)run.Top).type_);
			run.Key("SELECT");
			Assert.Equal(SubForm.TYPE_CLERK_LIST, ((SubForm)run.Top).type_);
			run.Key("SELECT");
			// 誰もまだ出勤していない次の月末は払う給料が無く、窓も出ない
			Assert.Equal(0, p.GetSalaryPay());
			ToMonthEnd(run, 2);
			Assert.False(Open(SubForm.TYPE_PAYSALARY));
		}
	}
}
