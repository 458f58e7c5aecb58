/*
 * Holds zero-based rectangular cell ranges, where -1 marks a whole row or a whole column, and
 * turns them into A1-style text. CellPositionCollection is a typed list of such ranges with an
 * optional name. DataValidation is a plain field bag describing an input rule together with the
 * ranges it covers.
 */
namespace ExcelCreator {
	using System;
	using System.Collections;

	/// <summary>
	/// セル位置（0オリジン、行全体・列全体は -1）
	/// </summary>
	public class CellPosition
	{
		private string	m_strName;
		private int		m_nStartX;
		private int		m_nStartY;
		private int		m_nEndX;
		private int		m_nEndY;

		/// <summary>
		/// Coordinates are stored exactly as given, with no checks. CellAddress decides later how
		/// to read them.
		/// </summary>
		public CellPosition(string name,int sx,int sy,int ex,int ey)
		{
			m_strName = name;
			m_nStartX = sx;
			m_nStartY = sy;
			m_nEndX = ex;
			m_nEndY = ey;
		}

		public CellPosition(int sx,int sy,int ex,int ey) : this(null,sx,sy,ex,ey)
		{
		}

		public string Name{get{return m_strName;}}
		public int StartX{get{return m_nStartX;}}
		public int StartY{get{return m_nStartY;}}
		public int EndX{get{return m_nEndX;}}
		public int EndY{get{return m_nEndY;}}

		/// <summary>
		/// A1 形式のアドレス（"B3"、"B3:D5"、行全体 "3:3"、列全体 "C:C"、それ以外は ""）
		/// </summary>
		public string CellAddress
		{
			get
			{
				// Whole rows need -1 in both X values. For example, (-1,2,-1,4) gives "3:5".
				if(m_nStartX == -1 && m_nEndX == -1 && m_nStartY >= 0 && m_nEndY >= m_nStartY)
					return (m_nStartY + 1) + ":" + (m_nEndY + 1);
				// Whole columns need -1 in both Y values. For example, (2,-1,3,-1) gives "C:D".
				if(m_nStartY == -1 && m_nEndY == -1 && m_nStartX >= 0 && m_nEndX >= m_nStartX)
					return Column(m_nStartX) + ":" + Column(m_nEndX);
				// Any other negative or reversed coordinate gives "". This includes a -1 in only
				// one of StartX and EndX.
				if(m_nStartX < 0 || m_nStartY < 0 || m_nEndX < m_nStartX || m_nEndY < m_nStartY)
					return "";
				string strStart = Column(m_nStartX) + (m_nStartY + 1);
				// A one-cell range has no colon. For example, (1,2,1,2) gives "B3".
				if(m_nStartX == m_nEndX && m_nStartY == m_nEndY)
					return strStart;
				return strStart + ":" + Column(m_nEndX) + (m_nEndY + 1);
			}
		}

		/// <summary>
		/// Builds the column letters in base 26 with no zero digit. For x=27: 28 gives 'B' and then
		/// 1 gives 'A', so the result is "AB". For x=25 the result is "Z".
		/// </summary>
		private static string Column(int x)
		{
			string str = "";
			for(x++; x > 0; x = (x - 1) / 26)
				str = (char)('A' + (x - 1) % 26) + str;
			return str;
		}
	}

	/// <summary>
	/// セル位置のコレクション
	/// </summary>
	public class CellPositionCollection : CollectionBase
	{
		private string	m_strName;

		public CellPositionCollection()
		{
		}

		public CellPositionCollection(string name)
		{
			m_strName = name;
		}

		public string Name{get{return m_strName;}}

		public int Add(CellPosition cellPosition)
		{
			return List.Add(cellPosition);
		}

		public CellPosition this[int index]{get{return (CellPosition)List[index];}}
	}

	/// <summary>
	/// 入力規則
	/// </summary>
	public class DataValidation
	{
		/// <summary>
		/// The leading underscore is there because operator is a C# keyword.
		/// </summary>
		public DataValidationType		type;
		public DataValidationOperator	_operator;
		public bool						allowBlank;
		public bool						showInputMessage;
		public bool						showErrorMessage;
		public string					min;
		public string					max;
		public string					promptTitle;
		public string					prompt;
		public string					errorTitle;
		public string					error;
		public CellPositionCollection	cellPositions;
		public string[]					data;
	}
}
