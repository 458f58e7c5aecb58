namespace ExcelCreator {
	using System;

	/// <summary>
	/// エラーイベントの引数
	/// </summary>
	public class XlsCreatorEventArgs : EventArgs
	{
		private xlErrorNo	m_nErrorNo;

		public XlsCreatorEventArgs(xlErrorNo nErrorNo)
		{
			m_nErrorNo = nErrorNo;
		}

		/// <summary>
		/// エラー番号
		/// </summary>
		public xlErrorNo ErrorNo{get{return m_nErrorNo;}}
	}

	/// <summary>
	/// エラーイベントのデリゲート
	/// </summary>
	public delegate void XlsCreatorEventHandler(object sender,XlsCreatorEventArgs e);

	/// <summary>
	/// プログレスイベントの引数
	/// </summary>
	public class XlsCreatorProgressArgs : EventArgs
	{
		private xlProgressType	m_nType;
		private int				m_nCount;
		private int				m_nTotal;
		private bool			m_bStop;

		public XlsCreatorProgressArgs(xlProgressType type,int count,int total,bool stop)
		{
			m_nType = type;
			m_nCount = count;
			m_nTotal = total;
			m_bStop = stop;
		}

		/// <summary>
		/// 処理の種類
		/// </summary>
		public xlProgressType Type{get{return m_nType;}}

		/// <summary>
		/// 処理済みの数
		/// </summary>
		public int Count{get{return m_nCount;}}

		/// <summary>
		/// 全体の数
		/// </summary>
		public int Total{get{return m_nTotal;}}

		/// <summary>
		/// True にすると処理を中断する
		/// </summary>
		public bool Stop
		{
			get{return m_bStop;}
			set{m_bStop = value;}
		}
	}

	/// <summary>
	/// プログレスイベントのデリゲート
	/// </summary>
	public delegate void XlsCreatorProgressHandler(object sender,XlsCreatorProgressArgs e);
}
