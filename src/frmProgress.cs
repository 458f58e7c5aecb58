/*
 * Fixed-size dialog with a progress bar, a count label and a cancel button. Callers push progress
 * in through SetPage and poll GetState. Clicking cancel only sets a flag and leaves the form open,
 * so the caller has to close it.
 */
namespace ExcelCreator {
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// PDF 保存中のプログレスダイアログ
	/// </summary>
	internal class frmProgress : Form
	{
		private ProgressBar	m_Bar;
		private Label		m_Label;
		private bool		m_bCancel;

		public frmProgress()
		{
			m_Bar = new ProgressBar();
			m_Bar.SetBounds(12, 12, 260, 20);
			m_Label = new Label();
			m_Label.SetBounds(12, 40, 160, 20);
			Button btnCancel = new Button();
			btnCancel.Text = "キャンセル";
			btnCancel.SetBounds(192, 40, 80, 24);
			btnCancel.Click += delegate { m_bCancel = true; };
			Text = "PDF";
			ClientSize = new Size(284, 76);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			Controls.AddRange(new Control[] { m_Bar, m_Label, btnCancel });
		}

		/// <summary>
		/// 進み具合を表示する
		/// </summary>
		public void SetPage(int total,int count)
		{
			// Maximum is set before Value, and both are clamped, because ProgressBar throws when
			// Value lies outside Minimum..Maximum. For example, total 0 and count 3 give Maximum 1
			// and Value 1, while the label still shows "3 / 0".
			m_Bar.Maximum = Math.Max(total, 1);
			m_Bar.Value = Math.Min(Math.Max(count, 0), m_Bar.Maximum);
			m_Label.Text = count + " / " + total;
		}

		/// <summary>
		/// キャンセルが押されたか
		/// </summary>
		public bool GetState()
		{
			return m_bCancel;
		}
	}
}
