// Stand-in for the product's native workbook engine (XlsCrtR.XlsCrt), which cannot be had.
// It holds only the members that ExcelCreator calls and hands the real work on to NPOI.
// This part: variables, defined names and inspection of the workbook.
namespace XlsCrtR {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;
	using System.Text.RegularExpressions;
	using ExcelCreator;
	using NPOI.HSSF.UserModel;
	using NPOI.SS.UserModel;
	using NPOI.SS.Util;
	using NPOI.XSSF.UserModel;

	internal partial class XlsCrt
	{
		#region 変数
		/// <summary>
		/// シートのセル（行順）
		/// </summary>
		internal static IEnumerable<ICell> Cells(ISheet s)
		{
			for(IEnumerator e = s.GetRowEnumerator(); e.MoveNext();)
				foreach(ICell c in ((IRow)e.Current).Cells)
					yield return c;
		}

		private static bool Inside(Rectangle r,ICell c)
		{
			return c.ColumnIndex >= r.X && c.ColumnIndex <= r.Width && c.RowIndex >= r.Y && (c.RowIndex <= r.Height || r.Height == -1);
		}

		/// <summary>
		/// index 番目（行順）の変数セルの Size(列, 行)。areas があればその中だけ。なければ (-1, -1)
		/// </summary>
		private static Size FindVar(ISheet s,string name,int index,Rectangle[] areas)
		{
			foreach(ICell c in Cells(s))
				if(c.CellType == CellType.String && c.StringCellValue == name && (areas == null || areas.Any(r => Inside(r, c))) && index-- == 0)
					return new Size(c.ColumnIndex, c.RowIndex);
			return new Size(-1, -1);
		}

		/// <summary>
		/// 現在のシートの印刷範囲（なければ null）
		/// </summary>
		internal static Rectangle[] PrintAreas(IWorkbook wb,int sheet)
		{
			string area = wb.GetPrintArea(sheet);
			return area == null ? null : area.Split(',').Select(Area).ToArray();
		}

		public bool VarCheck(string name){return Run(() => FindVar(B.S, name, 0, PrintAreas(B.Wb, B.Sheet)).Width >= 0, false);}

		public Size VarNamePos(string name,int index)
		{
			return Run(() => {
				Size pos = FindVar(B.S, name, index, null);
				if(pos.Width < 0)
					throw Err(xlErrorNo.errNotVariable);
				return pos;
			}, new Size(-1, -1));
		}

		public CellPositions[] GetVarNames()
		{
			return Run(() => {
				List<CellPositions> list = new List<CellPositions>();
				foreach(ICell c in Cells(B.S)){
					if(c.CellType != CellType.String || !c.StringCellValue.StartsWith("**"))
						continue;
					CellPositions p = new CellPositions { name = c.StringCellValue, sx = c.ColumnIndex, sy = c.RowIndex, ex = c.ColumnIndex, ey = c.RowIndex };
					foreach(CellRangeAddress m in B.S.MergedRegions)
						if(m.IsInRange(c.RowIndex, c.ColumnIndex))
							p = new CellPositions { name = p.name, sx = m.FirstColumn, sy = m.FirstRow, ex = m.LastColumn, ey = m.LastRow };
					list.Add(p);
				}
				return list.ToArray();
			}, null);
		}
		#endregion

		#region 名前
		private static readonly Regex s_Area = new Regex(@"^\$?([A-Z]*)\$?(\d*)(?::\$?([A-Z]*)\$?(\d*))?$", RegexOptions.IgnoreCase);

		/// <summary>
		/// "Sheet1!$A$1:$B$2" の範囲を角の形にする。行全体は (0, r1, 255, r2)、列全体は (c1, 0, c2, -1)
		/// </summary>
		internal static Rectangle Area(string text)
		{
			Match m = s_Area.Match(text.Substring(text.LastIndexOf('!') + 1));
			string c1 = m.Groups[1].Value, r1 = m.Groups[2].Value;
			if(!m.Success || (c1 == "" && r1 == ""))
				throw Err(xlErrorNo.errNoData);
			string c2 = m.Groups[3].Success ? m.Groups[3].Value : c1, r2 = m.Groups[4].Success ? m.Groups[4].Value : r1;
			int sx = c1 == "" ? 0 : CellReference.ConvertColStringToIndex(c1), ex = c2 == "" ? 255 : CellReference.ConvertColStringToIndex(c2);
			int sy = r1 == "" ? 0 : int.Parse(r1) - 1, ey = r2 == "" ? -1 : int.Parse(r2) - 1;
			if(sx == 0 && ex == 16383)
				ex = 255;
			if(sy == 0 && (ey == 65535 || ey == 1048575))
				ey = -1;
			return new Rectangle(sx, sy, ex, ey);
		}

		/// <summary>
		/// 角の形の範囲を "$A$1:$B$2"、"$3:$5"、"$C:$D" にする
		/// </summary>
		private static string Ref(Rectangle r)
		{
			if(r.Height == -1)
				return "$" + CellReference.ConvertNumToColString(r.X) + ":$" + CellReference.ConvertNumToColString(r.Width);
			if(r.X == 0 && r.Width == 255)
				return "$" + (r.Y + 1) + ":$" + (r.Height + 1);
			string start = new CellReference(r.Y, r.X, true, true).FormatAsString();
			return r.X == r.Width && r.Y == r.Height ? start : start + ":" + new CellReference(r.Height, r.Width, true, true).FormatAsString();
		}

		private IName Name(string name)
		{
			IName nm = name == null ? null : B.Wb.GetName(name);
			if(nm == null)
				throw Err(xlErrorNo.errNoData);
			return nm;
		}

		private static List<string> Parts(IName nm)
		{
			return nm.RefersToFormula.Split(',').ToList();
		}

		private static string Prefix(string part)
		{
			return part.Substring(0, part.LastIndexOf('!') + 1);
		}

		public string[] RangeNames(){return Run(() => B.Wb.GetAllNames().Select(n => n.NameName).ToArray(), null);}

		public Size NamePos(string name)
		{
			return Run(() => {
				Rectangle r = Area(Parts(Name(name))[0]);
				return new Size(r.X, r.Y);
			}, new Size(-1, -1), xlErrorNo.errNoData);
		}

		public Rectangle[] NameRangePos(string name){return Run(() => Parts(Name(name)).Select(Area).ToArray(), null, xlErrorNo.errNoData);}

		/// <summary>
		/// 名前の範囲 before を after にする。after が null なら消し、最後の範囲なら名前ごと消す
		/// </summary>
		private void ChangeRange(string name,Rectangle before,Rectangle? after)
		{
			Run(() => {
				IName nm = Name(name);
				List<string> parts = Parts(nm);
				int i = parts.FindIndex(p => Area(p) == before);
				if(i < 0)
					throw Err(xlErrorNo.errNoData);
				if(after == null)
					parts.RemoveAt(i);
				else
					parts[i] = Prefix(parts[i]) + Ref(after.Value);
				if(parts.Count == 0)
					B.Wb.RemoveName(nm);
				else
					nm.RefersToFormula = string.Join(",", parts);
			}, xlErrorNo.errNoData);
		}

		public void ModifyRange(string name,Rectangle before,Rectangle after){ChangeRange(name, before, after);}
		public void DeleteRange(string name,Rectangle area){ChangeRange(name, area, null);}

		public void AppendRange(string name,Rectangle area)
		{
			Run(() => {
				IName nm = B.Wb.GetName(name);
				if(nm != null){
					nm.RefersToFormula += "," + Prefix(Parts(nm)[0]) + Ref(area);
					return;
				}
				nm = B.Wb.CreateName();
				nm.NameName = name;
				nm.RefersToFormula = "'" + B.S.SheetName.Replace("'", "''") + "'!" + Ref(area);
			}, xlErrorNo.errParam);
		}

		/// <summary>
		/// 名前の定義を消す（index が -2 ならすべて）
		/// </summary>
		public void DeleteName(string name,int index)
		{
			Run(() => {
				List<IName> names = B.Wb.GetNames(name).ToList();
				if(names.Count == 0 || (index != -2 && (index < 0 || index >= names.Count)))
					throw Err(xlErrorNo.errNoData);
				foreach(IName nm in index == -2 ? names : names.GetRange(index, 1))
					B.Wb.RemoveName(nm);
			});
		}
		#endregion

		#region 調査
		/// <summary>
		/// pt から値のある（data）または存在する最後の列・行までの Size(列数, 行数)
		/// </summary>
		private Size Max(xlPoint pt,bool data)
		{
			return Run(() => {
				int mx = -1, my = -1;
				foreach(ICell c in Cells(B.S))
					if(c.ColumnIndex >= pt.X && c.RowIndex >= pt.Y && (!data || (Read(c) ?? "").ToString() != "")){
						mx = Math.Max(mx, c.ColumnIndex);
						my = Math.Max(my, c.RowIndex);
					}
				return mx < 0 ? new Size(0, 0) : new Size(mx - pt.X + 1, my - pt.Y + 1);
			}, new Size(0, 0));
		}

		public Size MaxData(xlPoint pt){return Max(pt, true);}
		public Size MaxArea(xlPoint pt){return Max(pt, false);}

		public int GetfMCellCnt(){return Run(() => B.S.NumMergedRegions, 0);}

		public void GetfMCellScope(Rectangle[] rects,int count)
		{
			Run(() => {
				for(int i = 0; i < Math.Min(count, B.S.NumMergedRegions); i++){
					CellRangeAddress m = B.S.GetMergedRegion(i);
					rects[i] = new Rectangle(m.FirstColumn, m.FirstRow, m.LastColumn, m.LastRow);
				}
			});
		}

		/// <summary>
		/// ブックの共有文字列
		/// </summary>
		private List<string> SharedStrings()
		{
			List<string> list = new List<string>();
			XSSFWorkbook xw = B.Wb as XSSFWorkbook;
			if(xw != null){
				NPOI.XSSF.Model.SharedStringsTable sst = xw.GetSharedStringSource();
				for(int i = 0; i < sst.UniqueCount; i++)
					list.Add(new XSSFRichTextString(sst.GetEntryAt(i)).String);
				return list;
			}
			try {
				for(int i = 0; ; i++)
					list.Add(((HSSFWorkbook)B.Wb).Workbook.GetSSTString(i).String);
			}catch(ArgumentOutOfRangeException){}
			return list;
		}

		public int SharedStringCount{get{return Run(() => SharedStrings().Count, 0);}}

		public string SharedStringData(int index)
		{
			return Run(() => {
				List<string> list = SharedStrings();
				if(index < 0 || index >= list.Count)
					throw Err(xlErrorNo.errNoData);
				return list[index];
			}, "");
		}

		public int GetDataValidationCount(){return Run(() => B.S.GetDataValidations().Count, 0);}

		public DataValidation GetDataValidation(int index)
		{
			return Run(() => {
				List<IDataValidation> list = B.S.GetDataValidations();
				if(index < 0 || index >= list.Count)
					throw Err(xlErrorNo.errNoData);
				IDataValidation v = list[index];
				IDataValidationConstraint c = v.ValidationConstraint;
				DVConstraint hc = c as DVConstraint;
				// .xls keeps a plain number as a value, not as a formula
				Func<string, double, string> formula = (f, value) => string.IsNullOrEmpty(f) && hc != null && !double.IsNaN(value) ? value.ToString() : f;
				DataValidation d = new DataValidation {
					type = c.GetValidationType(), _operator = c.Operator, allowBlank = v.EmptyCellAllowed, showInputMessage = v.ShowPromptBox,
					showErrorMessage = v.ShowErrorBox, min = formula(c.Formula1, hc != null ? hc.Value1 : 0), max = formula(c.Formula2, hc != null ? hc.Value2 : 0),
					promptTitle = v.PromptBoxTitle, prompt = v.PromptBoxText, errorTitle = v.ErrorBoxTitle, error = v.ErrorBoxText,
					sqref = v.Regions.CellRangeAddresses.Select(r => new Rectangle(r.FirstColumn, r.FirstRow, r.LastColumn, r.LastRow)).ToArray()
				};
				if(c.ExplicitListValues != null)
					d.data = string.Join(",", c.ExplicitListValues);
				else
					d.data = d.type == ValidationType.LIST && d.min != null ? d.min.Trim('"') : d.min;
				return d;
			}, new DataValidation());
		}
		#endregion
	}
}
