// Stand-in for the product's native workbook engine (XlsCrtR.XlsCrt), which cannot be had.
// It holds only the members that ExcelCreator calls and hands the real work on to NPOI.
// This part: sheets, page setup, rows and columns.
namespace XlsCrtR {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using ExcelCreator;
	using NPOI.SS.UserModel;

	internal partial class XlsCrt
	{
		/// <summary>
		/// 標準の用紙（Excel の用紙コード、幅 mm、高さ mm）
		/// </summary>
		internal static readonly double[,] Papers = {
			{1, 215.9, 279.4}, {5, 215.9, 355.6}, {8, 297, 420}, {9, 210, 297}, {11, 148, 210}, {12, 257, 364}, {13, 182, 257}
		};

		#region シート
		private int CheckSheet(int sheetno)
		{
			if(sheetno < 0 || sheetno >= B.Wb.NumberOfSheets)
				throw Err(xlErrorNo.errSheetNo);
			return sheetno;
		}

		public int SheetCount{get{return Run(() => B.Wb.NumberOfSheets, 0);}}
		public int SheetNo{set{Run(() => { B.Sheet = CheckSheet(value); });}}

		public string RefSheet
		{
			set
			{
				Run(() => {
					int n = B.Wb.GetSheetIndex(value ?? "");
					if(n < 0)
						throw Err(xlErrorNo.errNotSheet);
					B.Sheet = n;
				});
			}
		}

		public string SheetName
		{
			get{return Run(() => B.S.SheetName, "");}
			set{Run(() => B.Wb.SetSheetName(B.Sheet, value), xlErrorNo.errParam);}
		}

		public string SheetName2(int sheetno){return Run(() => B.Wb.GetSheetName(CheckSheet(sheetno)), "");}
		public int SheetNo2(string name){return Run(() => B.Wb.GetSheetIndex(name ?? ""), -1);}

		public int ActiveSheet
		{
			get{return Run(() => B.Wb.ActiveSheetIndex, 0);}
			set{Run(() => B.Wb.SetActiveSheet(CheckSheet(value)));}
		}

		public bool TabSelected
		{
			get{return Run(() => B.S.IsSelected, false);}
			set{Run(() => { B.S.IsSelected = value; });}
		}

		public bool IsHiddenSheet{get{return Run(() => B.Wb.IsSheetHidden(B.Sheet), false);}}
		public bool ProtectedSheet{get{return Run(() => B.S.Protect, false);}}
		public bool IsProtectedSheet{get{return ProtectedSheet;}}

		public void AddSheet(int count)
		{
			Run(() => {
				for(int i = 0, n = 1; i < count; n++)
					if(B.Wb.GetSheetIndex("Sheet" + n) < 0){
						B.Wb.CreateSheet("Sheet" + n);
						i++;
					}
			});
		}

		public void DelSheet(int sheetno,int count)
		{
			Run(() => {
				if(count < 1 || sheetno + count > B.Wb.NumberOfSheets)
					throw Err(xlErrorNo.errSheetNo);
				for(CheckSheet(sheetno); count > 0; count--)
					B.Wb.RemoveSheetAt(sheetno);
				if(B.Sheet >= B.Wb.NumberOfSheets)
					B.Sheet = 0;
			});
		}

		public void CopySheet(int sheetno,int insertpos,string name)
		{
			Run(() => {
				CheckSheet(sheetno);
				if(insertpos < 0 || insertpos > B.Wb.NumberOfSheets)
					throw Err(xlErrorNo.errSheetNo);
				if(string.IsNullOrEmpty(name) || B.Wb.GetSheetIndex(name) >= 0)
					throw Err(xlErrorNo.errParam);
				B.Wb.CloneSheet(sheetno);
				B.Wb.SetSheetName(B.Wb.NumberOfSheets - 1, name);
				B.Wb.SetSheetOrder(name, insertpos);
			});
		}
		#endregion

		#region ページ設定
		/// <summary>
		/// 余白（mm、負の値はそのまま）
		/// </summary>
		public void SetMargin2(int left,int right,int top,int bottom,int header,int footer)
		{
			Run(() => {
				int[] values = {left, right, top, bottom, header, footer};
				MarginType[] types = {MarginType.LeftMargin, MarginType.RightMargin, MarginType.TopMargin,
					MarginType.BottomMargin, MarginType.HeaderMargin, MarginType.FooterMargin};
				for(int i = 0; i < values.Length; i++)
					if(values[i] >= 0)
						B.S.SetMargin(types[i], values[i] / 25.4);
			});
		}

		private void HeaderFooter(bool bHeader,string left,string center,string right)
		{
			Run(() => {
				IHeaderFooter h = bHeader ? (IHeaderFooter)B.S.Header : B.S.Footer;
				h.Left = left;
				h.Center = center;
				h.Right = right;
			});
		}

		public void Header(string left,string center,string right){HeaderFooter(true, left, center, right);}
		public void Footer(string left,string center,string right){HeaderFooter(false, left, center, right);}

		/// <summary>
		/// 印刷方向・拡大縮小率・用紙（-2 はそのまま）
		/// </summary>
		public void SetPageMode2(int orientation,int scale,int paper,int x)
		{
			Run(() => {
				if((scale != -2 && (scale < 10 || scale > 400)) || (paper != -2 && (paper < 1 || paper > 118)) || orientation < -2 || orientation > 1)
					throw Err(xlErrorNo.errParam);
				IPrintSetup ps = B.S.PrintSetup;
				if(orientation >= 0)
					ps.Landscape = orientation == 1;
				if(scale != -2)
					ps.Scale = (short)scale;
				if(paper != -2)
					ps.PaperSize = (short)paper;
			});
		}

		/// <summary>
		/// 高さと幅（mm、縦横どちらでも 1mm 以内）に合う標準の用紙を選ぶ
		/// </summary>
		public void SetPaperSize(double height,double width,string name,string printer)
		{
			Run(() => {
				for(int i = 0; i < Papers.GetLength(0); i++){
					double w = Papers[i, 1], h = Papers[i, 2];
					if((Math.Abs(w - width) <= 1 && Math.Abs(h - height) <= 1) || (Math.Abs(h - width) <= 1 && Math.Abs(w - height) <= 1)){
						B.S.PrintSetup.PaperSize = (short)Papers[i, 0];
						return;
					}
				}
				throw Err(xlErrorNo.errParam);
			});
		}

		public void ResetAllPageBreaks()
		{
			Run(() => {
				for(int i = 0; i < B.Wb.NumberOfSheets; i++){
					ISheet s = B.Wb.GetSheetAt(i);
					foreach(int r in s.RowBreaks)
						s.RemoveRowBreak(r);
					foreach(int c in s.ColumnBreaks)
						s.RemoveColumnBreak(c);
				}
			});
		}

		public void SetPrintCenter(int center)
		{
			Run(() => {
				if(center < 0 || center > 3)
					throw Err(xlErrorNo.errParam);
				B.S.HorizontallyCenter = (center & 1) != 0;
				B.S.VerticallyCenter = (center & 2) != 0;
			});
		}

		/// <summary>
		/// ページの方向（order のみ。-2 はそのまま）
		/// </summary>
		public void SetSheetMode(bool b1,bool b2,bool b3,bool b4,int n,int order)
		{
			Run(() => {
				if(order != -2)
					B.S.PrintSetup.LeftToRight = order == (int)xlPageOrder.OverThenDown;
			});
		}

		public void PrintArea(int sx,int sy,int ex,int ey)
		{
			Run(() => {
				if(sx < 0 || sy < 0 || ex < sx || ey < sy || ex > B.Version.LastColumnIndex || ey > B.Version.LastRowIndex)
					throw Err(xlErrorNo.errLocate);
				B.Wb.SetPrintArea(B.Sheet, sx, ex, sy, ey);
			});
		}

		public bool ModeGrid{set{Run(() => { B.S.IsPrintGridlines = value; });}}

		public int Zoom
		{
			set
			{
				Run(() => {
					if(value < 10 || value > 400)
						throw Err(xlErrorNo.errParam);
					B.S.SetZoom(value);
				});
			}
		}
		#endregion

		#region 行と列
		/// <summary>
		/// RowCopy・ColumnCopy で覚えた行と列（[1] が行、[0] が列）
		/// </summary>
		private Tuple<ISheet, int>[] m_Copied = new Tuple<ISheet, int>[2];

		private static int LastIndex(ISheet s,bool bRow)
		{
			int last = bRow ? s.LastRowNum : -1;
			for(int r = s.FirstRowNum; !bRow && r <= s.LastRowNum; r++)
				if(s.GetRow(r) != null)
					last = Math.Max(last, s.GetRow(r).LastCellNum - 1);
			return last;
		}

		/// <summary>
		/// 行（bRow）または列 i のセルを j に写す。move なら i のセルを消す
		/// </summary>
		private static void CopyLine(ISheet from,int i,ISheet to,int j,bool bRow,bool move)
		{
			if(from == to && i == j)
				return;
			List<int> keys = new List<int>();
			if(bRow){
				foreach(IRow row in new[] { from.GetRow(i), to.GetRow(j) })
					if(row != null)
						keys.AddRange(row.Cells.Select(c => c.ColumnIndex));
			}else{
				for(int r = Math.Min(from.FirstRowNum, to.FirstRowNum); r <= Math.Max(from.LastRowNum, to.LastRowNum); r++)
					keys.Add(r);
			}
			foreach(int k in keys.Distinct().ToList()){
				ICell src = bRow ? GetCell(from, i, k, false) : GetCell(from, k, i, false);
				ICell dst = bRow ? GetCell(to, j, k, false) : GetCell(to, k, j, false);
				if(dst != null)
					dst.Row.RemoveCell(dst);
				if(src == null)
					continue;
				dst = bRow ? GetCell(to, j, k, true) : GetCell(to, k, j, true);
				dst.CellStyle = src.CellStyle;
				switch(src.CellType){
					case CellType.Numeric:	dst.SetCellValue(src.NumericCellValue); break;
					case CellType.String:	dst.SetCellValue(src.RichStringCellValue); break;
					case CellType.Boolean:	dst.SetCellValue(src.BooleanCellValue); break;
					case CellType.Formula:	dst.SetCellFormula(src.CellFormula); break;
					case CellType.Error:	dst.SetCellErrorValue(src.ErrorCellValue); break;
				}
				if(move)
					src.Row.RemoveCell(src);
			}
			if(!bRow)
				to.SetColumnWidth(j, from.GetColumnWidth(i));
			else if(from.GetRow(i) != null)
				(to.GetRow(j) ?? to.CreateRow(j)).Height = from.GetRow(i).Height;
		}

		private void LineDelete(int sy,int count,bool bRow)
		{
			Run(() => {
				if(sy < 0 || count < 1)
					throw Err(xlErrorNo.errDelete);
				for(int i = sy, last = LastIndex(B.S, bRow); i <= last; i++)
					CopyLine(B.S, i + count, B.S, i, bRow, true);
			});
		}

		private void LineClear(int sy,int count,bool bRow)
		{
			Run(() => {
				if(sy < 0 || count < 1)
					throw Err(xlErrorNo.errClear);
				ISheet s = B.S;
				int lastRow = bRow ? sy + count - 1 : s.LastRowNum, lastColumn = bRow ? LastIndex(s, false) : sy + count - 1;
				for(int r = bRow ? sy : s.FirstRowNum; r <= lastRow; r++)
					for(int c = bRow ? 0 : sy; c <= lastColumn; c++){
						ICell cell = GetCell(s, r, c, false);
						if(cell != null)
							cell.SetCellType(CellType.Blank);
					}
			});
		}

		private void LineInsert(int sy,int count,bool bRow)
		{
			Run(() => {
				if(sy < 0 || count < 1)
					throw Err(xlErrorNo.errInsert);
				for(int i = LastIndex(B.S, bRow); i >= sy; i--)
					CopyLine(B.S, i, B.S, i + count, bRow, true);
			});
		}

		private void LineCopy(int sy,int dy,bool bRow)
		{
			Run(() => {
				if(sy < 0 || dy < 0)
					throw Err(xlErrorNo.errCopy);
				m_Copied[bRow ? 1 : 0] = Tuple.Create(B.S, sy);
				CopyLine(B.S, sy, B.S, dy, bRow, false);
			});
		}

		private void LinePaste(int dy,bool bRow)
		{
			Run(() => {
				Tuple<ISheet, int> copied = m_Copied[bRow ? 1 : 0];
				if(copied == null || copied.Item1.Workbook != B.Wb || dy < 0)
					throw Err(xlErrorNo.errPaste);
				CopyLine(copied.Item1, copied.Item2, B.S, dy, bRow, false);
			}, xlErrorNo.errPaste);
		}

		public void RowDelete(int sy,int count){LineDelete(sy, count, true);}
		public void RowClear(int sy,int count){LineClear(sy, count, true);}
		public void RowInsert(int sy,int count){LineInsert(sy, count, true);}
		public void RowCopy(int sy,int dy){LineCopy(sy, dy, true);}
		public void RowPaste(int dy){LinePaste(dy, true);}
		public void ColumnDelete(int sx,int count){LineDelete(sx, count, false);}
		public void ColumnClear(int sx,int count){LineClear(sx, count, false);}
		public void ColumnInsert(int sx,int count){LineInsert(sx, count, false);}
		public void ColumnCopy(int sx,int dx){LineCopy(sx, dx, false);}
		public void ColumnPaste(int dx){LinePaste(dx, false);}
		#endregion
	}
}
