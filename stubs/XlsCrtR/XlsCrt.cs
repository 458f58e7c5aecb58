// Stand-in for the product's native workbook engine (XlsCrtR.XlsCrt), which cannot be had.
// It holds only the members that ExcelCreator calls and hands the real work on to NPOI.
// This part: books, errors, settings and cells.
namespace XlsCrtR {
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.IO;
	using System.Text.RegularExpressions;
	using ExcelCreator;
	using NPOI.HSSF.UserModel;
	using NPOI.SS;
	using NPOI.SS.UserModel;
	using NPOI.SS.Util;
	using NPOI.XSSF.UserModel;

	/// <summary>
	/// 名前付きのセル範囲（0オリジン）
	/// </summary>
	internal struct CellPositions
	{
		public string	name;
		public int		sx;
		public int		sy;
		public int		ex;
		public int		ey;
	}

	/// <summary>
	/// 入力規則（type と _operator は Excel のコード、sqref は角の形の範囲）
	/// </summary>
	internal struct DataValidation
	{
		public int			type;
		public int			_operator;
		public bool			allowBlank;
		public bool			showInputMessage;
		public bool			showErrorMessage;
		public string		min;
		public string		max;
		public string		promptTitle;
		public string		prompt;
		public string		errorTitle;
		public string		error;
		public string		data;
		public Rectangle[]	sqref;
	}

	internal partial class XlsCrt : IDisposable
	{
		/// <summary>
		/// 開いているブック
		/// </summary>
		private class Book
		{
			public IWorkbook	Wb;
			public string		File;
			public bool			IsStream;
			public int			Mode;
			public int			Sheet;
			public Dictionary<short, ICellStyle>	DateStyles = new Dictionary<short, ICellStyle>();
			public ISheet S{get{return Wb.GetSheetAt(Sheet);}}
			public SpreadsheetVersion Version{get{return Wb is HSSFWorkbook ? SpreadsheetVersion.EXCEL97 : SpreadsheetVersion.EXCEL2007;}}
		}

		/// <summary>
		/// 呼び出しを中断してエラー番号を返すための例外
		/// </summary>
		private class XlsError : Exception
		{
			public xlErrorNo No;
			public XlsError(xlErrorNo no){No = no;}
		}

		private Dictionary<uint, Book>	m_Books = new Dictionary<uint, Book>();
		private uint		m_nCur;
		private Rectangle	m_Range;
		private xlErrorNo	m_RangeError = xlErrorNo.errLocate;
		private string		m_strPassword;
		private string		m_strTempPath = "";

		public XlsCrt(int key,Type owner)
		{
		}

		/// <summary>
		/// 直前の呼び出しの結果
		/// </summary>
		public xlErrorNo ErrorNo{get; private set;}

		public string Password{set{m_strPassword = value;}}
		public string TempPath{set{m_strTempPath = value ?? "";}}
		public string LogFilePath{set{}}
		public uint WaitTimeout{set{}}
		public bool IgnoreChangeNameAddress{set{}}
		public xlVarInsertMode VarInsertMode{set{}}

		private static XlsError Err(xlErrorNo no)
		{
			return new XlsError(no);
		}

		/// <summary>
		/// 処理を実行し、結果を ErrorNo に残す（XlsError 以外の例外は fail）
		/// </summary>
		private T Run<T>(Func<T> f,T def,xlErrorNo fail = xlErrorNo.errOther)
		{
			ErrorNo = xlErrorNo.errNoError;
			try {
				return f();
			}catch(XlsError e){
				ErrorNo = e.No;
			}catch{
				ErrorNo = fail;
			}
			return def;
		}

		private void Run(Action a,xlErrorNo fail = xlErrorNo.errOther)
		{
			Run(() => { a(); return 0; }, 0, fail);
		}

		/// <summary>
		/// 現在のブック（開いていなければ errNotOpen）
		/// </summary>
		private Book B
		{
			get
			{
				Book b;
				if(!m_Books.TryGetValue(m_nCur, out b))
					throw Err(xlErrorNo.errNotOpen);
				return b;
			}
		}

		#region ブック
		private int Open(uint id,Func<Book> make)
		{
			return Run(() => {
				if(m_Books.ContainsKey(id))
					throw Err(xlErrorNo.errDoubleOpen);
				m_Books[id] = make();
				SelectBook(id);
				return 0;
			}, -1);
		}

		private int OpenEx(ref uint pID,Func<Book> make)
		{
			uint id = 1;
			while(m_Books.ContainsKey(id))
				id++;
			int nRet = Open(id, make);
			if(nRet == 0)
				pID = id;
			return nRet;
		}

		private static string CheckName(string file)
		{
			try {
				if(!string.IsNullOrEmpty(file) && Path.GetFileName(Path.GetFullPath(file)) != "")
					return file;
			}catch{}
			throw Err(xlErrorNo.errInvalidFileName);
		}

		private static byte[] ReadFile(string file)
		{
			try {
				return File.ReadAllBytes(CheckName(file));
			}catch(XlsError){
				throw;
			}catch{
				throw Err(xlErrorNo.errDontOpen);
			}
		}

		private IWorkbook Load(byte[] bytes,xlErrorNo bad)
		{
			try {
				return WorkbookFactory.Create(new MemoryStream(bytes), m_strPassword, false);
			}catch(Exception e){
				// a wrong or missing password
				throw Err(e is NPOI.EncryptedDocumentException || e.InnerException is NPOI.EncryptedDocumentException ? xlErrorNo.errDontOpen : bad);
			}
		}

		private static byte[] ReadStream(Stream stream)
		{
			MemoryStream ms = new MemoryStream();
			try {
				stream.CopyTo(ms);
			}catch{
				throw Err(xlErrorNo.errEmbedFile);
			}
			return ms.ToArray();
		}

		/// <summary>
		/// ブックを作る。ファイル名がなければ作業ファイルをテンポラリフォルダに作る
		/// </summary>
		private Book NewBook(IWorkbook wb,string file,int mode)
		{
			Book b = new Book { Wb = wb, Mode = mode, IsStream = file == null };
			if(file == null){
				string dir = m_strTempPath != "" ? m_strTempPath : Path.GetTempPath();
				try {
					file = Path.Combine(dir, Guid.NewGuid().ToString("N") + (wb is HSSFWorkbook ? ".xls" : ".xlsx"));
					File.Create(file).Close();
				}catch{
					throw Err(xlErrorNo.errTempCreate);
				}
			}
			b.File = file;
			return b;
		}

		private Book Create(string file,int sheetmax,xlVersion version)
		{
			if(file != null)
				CheckName(file);
			IWorkbook wb = version == xlVersion.ver2003 ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
			for(int i = 0; i < Math.Max(sheetmax, 1); i++)
				wb.CreateSheet("Sheet" + (i + 1));
			return NewBook(wb, file, file == null ? 3 : 1);
		}

		private Book Read(string file)
		{
			return NewBook(Load(ReadFile(file), xlErrorNo.errComboFile), file, 2);
		}

		private Book Overlay(string file,Func<byte[]> template,xlErrorNo bad)
		{
			if(file != null)
				CheckName(file);
			return NewBook(Load(template(), bad), file, file == null ? 5 : 4);
		}

		public int CreateBook(string file,int sheetmax,xlVersion version){return Open(0, () => Create(file, sheetmax, version));}
		public int CreateBook(int sheetmax,xlVersion version){return Open(0, () => Create(null, sheetmax, version));}
		public int ReadBook(string file){return Open(0, () => Read(file));}
		public int OpenBook(string file,string overlay){return Open(0, () => Overlay(file, () => ReadFile(overlay), xlErrorNo.errComboFile));}
		public int OpenBook(string overlay){return OpenBook(null, overlay);}
		public int OpenBookEmbed(string file,byte[] bytes){return Open(0, () => Overlay(file, () => bytes, xlErrorNo.errEmbedFile));}
		public int OpenBookEmbed(string file,Stream stream){return Open(0, () => Overlay(file, () => ReadStream(stream), xlErrorNo.errEmbedFile));}
		public int OpenBookEmbed(byte[] bytes){return OpenBookEmbed(null, bytes);}
		public int OpenBookEmbed(Stream stream){return OpenBookEmbed(null, stream);}

		public int CreateBookEx(string file,int sheetmax,xlVersion version,ref uint pID){return OpenEx(ref pID, () => Create(file, sheetmax, version));}
		public int CreateBookEx(int sheetmax,xlVersion version,ref uint pID){return OpenEx(ref pID, () => Create(null, sheetmax, version));}
		public int ReadBookEx(string file,ref uint pID){return OpenEx(ref pID, () => Read(file));}
		public int OpenBookEx(string file,string overlay,ref uint pID){return OpenEx(ref pID, () => Overlay(file, () => ReadFile(overlay), xlErrorNo.errComboFile));}
		public int OpenBookEx(string overlay,ref uint pID){return OpenBookEx(null, overlay, ref pID);}
		public int OpenBookEmbedEx(string file,byte[] bytes,ref uint pID){return OpenEx(ref pID, () => Overlay(file, () => bytes, xlErrorNo.errEmbedFile));}
		public int OpenBookEmbedEx(string file,Stream stream,ref uint pID){return OpenEx(ref pID, () => Overlay(file, () => ReadStream(stream), xlErrorNo.errEmbedFile));}
		public int OpenBookEmbedEx(byte[] bytes,ref uint pID){return OpenBookEmbedEx(null, bytes, ref pID);}
		public int OpenBookEmbedEx(Stream stream,ref uint pID){return OpenBookEmbedEx(null, stream, ref pID);}

		public void SelectBook(uint id)
		{
			m_nCur = id;
			m_RangeError = xlErrorNo.errLocate;
			ErrorNo = xlErrorNo.errNoError;
		}

		/// <summary>
		/// 現在のブックを閉じる。mode が true なら作業ファイルに保存し、stream にも写す
		/// </summary>
		public void CloseBook(bool mode,Stream stream = null)
		{
			Run(() => {
				Book b = B;
				m_Books.Remove(m_nCur);
				if(!mode)
					return;
				byte[] bytes;
				try {
					MemoryStream ms = new MemoryStream();
					b.Wb.Write(ms, false);
					bytes = ms.ToArray();
					File.WriteAllBytes(b.File, bytes);
				}catch{
					throw Err(xlErrorNo.errWrite);
				}
				if(stream != null)
					stream.Write(bytes, 0, bytes.Length);
			}, xlErrorNo.errStream);
		}

		public void CloseBookEx(bool mode,uint id,Stream stream = null)
		{
			SelectBook(id);
			CloseBook(mode, stream);
		}

		public string GetFileName(){return Run(() => B.File, "");}
		public bool IsStream{get{return Run(() => B.IsStream, false);}}
		public int GetOpenMode(){return Run(() => B.Mode, -1);}

		/// <summary>
		/// 開いているブックをすべて保存せずに閉じる
		/// </summary>
		public void Dispose()
		{
			m_Books.Clear();
		}
		#endregion

		#region 設定
		public string KeyWord
		{
			set
			{
				Run(() => {
					HSSFWorkbook hw = B.Wb as HSSFWorkbook;
					if(hw == null){
						((XSSFWorkbook)B.Wb).GetProperties().CoreProperties.Keywords = value;
						return;
					}
					if(hw.SummaryInformation == null)
						hw.CreateInformationProperties();
					hw.SummaryInformation.Keywords = value;
				});
			}
		}

		public string DefFontName{set{Run(() => { B.Wb.GetFontAt(0).FontName = value; });}}
		public double DefFontPoint{set{Run(() => { B.Wb.GetFontAt(0).FontHeightInPoints = value; }, xlErrorNo.errParam);}}
		#endregion

		#region セル
		/// <summary>
		/// A1 形式のセル・範囲、または "**変数名" を角の形の範囲にする
		/// </summary>
		private Rectangle Parse(string cell)
		{
			Book b = B;
			if(cell != null && cell.StartsWith("**")){
				Size pos = FindVar(b.S, cell, 0, null);
				if(pos.Width < 0)
					throw Err(xlErrorNo.errNotVariable);
				return new Rectangle(pos.Width, pos.Height, pos.Width, pos.Height);
			}
			Match m = Regex.Match(cell ?? "", @"^\$?([A-Za-z]{1,3})\$?(\d{1,7})(?::\$?([A-Za-z]{1,3})\$?(\d{1,7}))?$");
			if(!m.Success)
				throw Err(xlErrorNo.errLocate);
			int sx = CellReference.ConvertColStringToIndex(m.Groups[1].Value), sy = int.Parse(m.Groups[2].Value) - 1;
			if(!m.Groups[3].Success)
				return new Rectangle(sx, sy, sx, sy);
			return new Rectangle(sx, sy, CellReference.ConvertColStringToIndex(m.Groups[3].Value), int.Parse(m.Groups[4].Value) - 1);
		}

		/// <summary>
		/// 範囲を現在の範囲にする（角を並べ替え、シートの外なら errLocate）
		/// </summary>
		private void Locate(Func<Rectangle> f)
		{
			Run(() => {
				Rectangle r = f();
				int sx = Math.Min(r.X, r.Width), sy = Math.Min(r.Y, r.Height);
				int ex = Math.Max(r.X, r.Width), ey = Math.Max(r.Y, r.Height);
				SpreadsheetVersion v = B.Version;
				if(sx < 0 || sy < 0 || ex > v.LastColumnIndex || ey > v.LastRowIndex)
					throw Err(xlErrorNo.errLocate);
				m_Range = new Rectangle(sx, sy, ex, ey);
			}, xlErrorNo.errLocate);
			m_RangeError = ErrorNo;
		}

		public void Cell(string cell){Locate(() => Parse(cell));}
		public void Cell(string cell,int cx,int cy){Locate(() => { Rectangle r = Parse(cell); return new Rectangle(r.X + cx, r.Y + cy, r.Width + cx, r.Height + cy); });}
		public void CellOff(string cell,int cx,int cy){Locate(() => { Rectangle r = Parse(cell); return new Rectangle(r.X, r.Y, r.X + cx, r.Y + cy); });}
		public void Pos(int sx,int sy){Locate(() => new Rectangle(sx, sy, sx, sy));}
		public void Pos(int sx,int sy,int ex,int ey){Locate(() => new Rectangle(sx, sy, ex, ey));}
		public void PosOff(int sx,int sy,int ex,int ey){Locate(() => new Rectangle(sx, sy, sx + ex, sy + ey));}

		private Rectangle Range
		{
			get
			{
				Book b = B;
				if(m_RangeError != xlErrorNo.errNoError)
					throw Err(m_RangeError);
				return m_Range;
			}
		}

		private static ICell GetCell(ISheet s,int y,int x,bool create)
		{
			IRow row = s.GetRow(y);
			if(row == null && create)
				row = s.CreateRow(y);
			if(row == null)
				return null;
			return row.GetCell(x) ?? (create ? row.CreateCell(x) : null);
		}

		/// <summary>
		/// セルの値（数値は double、文字列、真偽値、空なら null。数式はキャッシュした値）
		/// </summary>
		internal static object Read(ICell c)
		{
			if(c == null)
				return null;
			switch(c.CellType == CellType.Formula ? c.CachedFormulaResultType : c.CellType){
				case CellType.Numeric:	return c.NumericCellValue;
				case CellType.String:	return c.StringCellValue;
				case CellType.Boolean:	return c.BooleanCellValue;
				default:				return null;
			}
		}

		private void Write(Book b,ICell c,object value)
		{
			TypeCode code = value == null ? TypeCode.Empty : Type.GetTypeCode(value.GetType());
			if(code == TypeCode.Empty || code == TypeCode.DBNull)
				c.SetCellType(CellType.Blank);
			else if(code == TypeCode.Boolean)
				c.SetCellValue((bool)value);
			else if(code == TypeCode.DateTime){
				c.SetCellValue((DateTime)value);
				if(!DateUtil.IsCellDateFormatted(c)){
					ICellStyle style;
					if(!b.DateStyles.TryGetValue(c.CellStyle.Index, out style)){
						style = b.Wb.CreateCellStyle();
						style.CloneStyleFrom(c.CellStyle);
						style.DataFormat = b.Wb.CreateDataFormat().GetFormat("yyyy/m/d");
						b.DateStyles[c.CellStyle.Index] = style;
					}
					c.CellStyle = style;
				}
			}
			else if(code >= TypeCode.SByte && code <= TypeCode.Decimal)
				c.SetCellValue(Convert.ToDouble(value));
			else
				c.SetCellValue(value.ToString());
		}

		/// <summary>
		/// 取得は範囲の左上のセル、設定は範囲内のすべてのセル
		/// </summary>
		public object Value
		{
			get{return Run(() => { Rectangle r = Range; return Read(GetCell(B.S, r.Y, r.X, false)); }, null);}
			set
			{
				Run(() => {
					Rectangle r = Range;
					Book b = B;
					for(int y = r.Y; y <= r.Height; y++)
						for(int x = r.X; x <= r.Width; x++)
							Write(b, GetCell(b.S, y, x, true), value);
				});
			}
		}
		#endregion
	}
}
