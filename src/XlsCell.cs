/*
 * Acts as a range handle tied to one XlsCreator. Value reads and writes go straight to the owner's
 * XlsCrtR engine, and only writes copy the engine's error number back into the owner.
 */
namespace ExcelCreator {
	using System;

	/// <summary>
	/// Cell・Pos で指定したセル範囲
	/// </summary>
	public class XlsCell
	{
		private XlsCreator	m_Owner;

		internal XlsCell(XlsCreator owner)
		{
			m_Owner = owner;
		}

		/// <summary>
		/// セルの値（取得は左上のセル、設定は範囲内のすべてのセル）
		/// </summary>
		public object Value
		{
			get{return m_Owner.XlsCrtR.Value;}
			set
			{
				m_Owner.XlsCrtR.Value = value;
				m_Owner.SetError(m_Owner.XlsCrtR.ErrorNo);
			}
		}
	}
}
