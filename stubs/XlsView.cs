// Stand-in for the product's viewer and renderer (XlsView), which cannot be had. It draws one PDF
// page a sheet with PdfSharpCore: each non-empty cell's shown text at its place on the paper of the
// sheet's print setup. Images, legacy drawing and double-width text are kept as settings only.
namespace ExcelCreator {
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.IO;
	using System.Linq;
	using NPOI.SS.UserModel;
	using PdfSharpCore.Drawing;
	using PdfSharpCore.Pdf;
	using PdfSharpCore.Pdf.Security;

	internal class XlsView
	{
		private XlsCreator					m_Owner;
		private List<Tuple<string, int>>	m_Data = new List<Tuple<string, int>>();

		internal LegacyDraw				viewLegacyDraw;
		internal string					PDFTitle;
		internal string					PDFAuthor;
		internal string					PDFSubject;
		internal string					PDFCreator;
		internal string					PDFProducer;
		internal xlImageType			PDFImageType;
		internal string[]				PDFEmbedFonts;
		internal int					PDFQuality;
		internal bool					PDFIsReplaceYenSign;
		internal bool					PDFIsRegacyFontStyle;
		internal bool					ApplyPrintArea;
		internal string					OwnerPassword;
		internal string					UserPassword;
		internal xlPDFEncryptionType	PDFEncryptionType;
		internal xlPDFPermit			PDFPermit = xlPDFPermit.Print | xlPDFPermit.Modify | xlPDFPermit.Copy | xlPDFPermit.Annotations;
		internal bool					PDFIsDrawingImage;

		public XlsView(XlsCreator owner)
		{
			m_Owner = owner;
		}

		/// <summary>
		/// 描くシートの一覧を始める（true で新しい一覧）
		/// </summary>
		public void InitViewData(bool bNew)
		{
			if(bNew)
				m_Data.Clear();
		}

		public void InitData(){}
		public void TermData(bool bEnd){}

		/// <summary>
		/// ブックのシートを描くシートの一覧に加える
		/// </summary>
		public void SetData(string strFileName,string strDummy1,int nSheet,string strDummy2)
		{
			m_Data.Add(Tuple.Create(strFileName, nSheet));
		}

		public void DeleteWorkFile()
		{
			m_Data.Clear();
		}

		public string GetSelectedPrinter()
		{
			try {
				return new PrinterSettings().PrinterName ?? "";
			}catch{
				return "";
			}
		}

		/// <summary>
		/// 一覧のシートを 1 シート 1 ページで PDF にする。プログレスで中断したら何も書かない
		/// </summary>
		public void ViewSavePDF(Stream stream,int count)
		{
			if(m_Owner.ProgressDialog){
				m_Owner.m_Progress = new frmProgress();
				m_Owner.m_Progress.Show();
			}
			try {
				PdfDocument doc = new PdfDocument();
				Dictionary<string, IWorkbook> books = new Dictionary<string, IWorkbook>();
				for(int i = 0; i < m_Data.Count; i++){
					IWorkbook wb;
					if(!books.TryGetValue(m_Data[i].Item1, out wb)){
						try {
							using(FileStream fs = File.OpenRead(m_Data[i].Item1))
								wb = WorkbookFactory.Create(fs, true);
						}catch{
							wb = null;
						}
						books[m_Data[i].Item1] = wb;
					}
					if(wb != null && m_Data[i].Item2 < wb.NumberOfSheets)
						DrawSheet(doc.AddPage(), wb, m_Data[i].Item2);
					if(m_Owner.SetProgress(xlProgressType.PDF, i + 1, m_Data.Count))
						return;
				}
				if(doc.PageCount == 0)
					return;
				doc.Info.Title = PDFTitle ?? "";
				doc.Info.Author = PDFAuthor ?? "";
				doc.Info.Subject = PDFSubject ?? "";
				doc.Info.Creator = PDFCreator ?? "";
				// PdfSharpCore names itself the producer and keeps this one beside it
				if(!string.IsNullOrEmpty(PDFProducer))
					doc.Info.Elements.SetString("/Producer", PDFProducer);
				if(PDFEncryptionType != xlPDFEncryptionType.None && (!string.IsNullOrEmpty(OwnerPassword) || !string.IsNullOrEmpty(UserPassword))){
					PdfSecuritySettings sec = doc.SecuritySettings;
					sec.DocumentSecurityLevel = PDFEncryptionType == xlPDFEncryptionType.RC4_40 ? PdfDocumentSecurityLevel.Encrypted40Bit : PdfDocumentSecurityLevel.Encrypted128Bit;
					if(!string.IsNullOrEmpty(OwnerPassword))
						sec.OwnerPassword = OwnerPassword;
					if(!string.IsNullOrEmpty(UserPassword))
						sec.UserPassword = UserPassword;
					sec.PermitPrint = (PDFPermit & xlPDFPermit.Print) != 0;
					sec.PermitModifyDocument = (PDFPermit & xlPDFPermit.Modify) != 0;
					sec.PermitExtractContent = (PDFPermit & xlPDFPermit.Copy) != 0;
					sec.PermitAnnotations = (PDFPermit & xlPDFPermit.Annotations) != 0;
				}
				doc.Save(stream, false);
			}finally{
				AllClose();
			}
		}

		/// <summary>
		/// シートの印刷範囲（ApplyPrintArea のとき）または使われている範囲のセルの文字を描く
		/// </summary>
		private void DrawSheet(PdfPage page,IWorkbook wb,int nSheet)
		{
			ISheet s = wb.GetSheetAt(nSheet);
			double w = 210, h = 297;
			for(int i = 0; i < XlsCrtR.XlsCrt.Papers.GetLength(0); i++)
				if(XlsCrtR.XlsCrt.Papers[i, 0] == s.PrintSetup.PaperSize){
					w = XlsCrtR.XlsCrt.Papers[i, 1];
					h = XlsCrtR.XlsCrt.Papers[i, 2];
				}
			page.Width = XUnit.FromMillimeter(s.PrintSetup.Landscape ? h : w);
			page.Height = XUnit.FromMillimeter(s.PrintSetup.Landscape ? w : h);

			DataFormatter fmt = new DataFormatter();
			Func<ICell, string> text = c => {
				string str = c.CellType == CellType.Formula ? Convert.ToString(XlsCrtR.XlsCrt.Read(c)) : fmt.FormatCellValue(c);
				return PDFIsReplaceYenSign ? str.Replace("\\", "¥") : str;
			};
			Rectangle[] areas = ApplyPrintArea ? XlsCrtR.XlsCrt.PrintAreas(wb, nSheet) : null;
			List<ICell> cells = XlsCrtR.XlsCrt.Cells(s).Where(c => text(c) != "").ToList();
			if(cells.Count == 0)
				return;
			Rectangle area = areas != null ? areas[0] : new Rectangle(cells.Min(c => c.ColumnIndex), cells.Min(c => c.RowIndex), cells.Max(c => c.ColumnIndex), cells.Max(c => c.RowIndex));
			if(area.Height == -1)
				area.Height = s.LastRowNum;

			XFont font = new XFont(PDFEmbedFonts != null && PDFEmbedFonts.Length > 0 ? PDFEmbedFonts[0] : "DejaVu Sans", wb.GetFontAt(0).FontHeightInPoints);
			using(XGraphics g = XGraphics.FromPdfPage(page)){
				double y = s.GetMargin(MarginType.TopMargin) * 72;
				for(int r = area.Y; r <= area.Height && y < page.Height.Point; r++){
					IRow row = s.GetRow(r);
					double rh = row != null ? row.HeightInPoints : s.DefaultRowHeightInPoints;
					double x = s.GetMargin(MarginType.LeftMargin) * 72;
					for(int c = area.X; c <= area.Width && x < page.Width.Point; c++){
						double cw = s.GetColumnWidthInPixels(c) * 0.75;
						string str = row != null && row.GetCell(c) != null ? text(row.GetCell(c)) : "";
						if(str != "")
							g.DrawString(str, font, XBrushes.Black, new XRect(x, y, cw, rh), XStringFormats.CenterLeft);
						x += cw;
					}
					y += rh;
				}
			}
		}

		/// <summary>
		/// 開いているプログレスダイアログを閉じる
		/// </summary>
		public void AllClose()
		{
			if(m_Owner.m_Progress == null)
				return;
			m_Owner.m_Progress.Close();
			m_Owner.m_Progress.Dispose();
			m_Owner.m_Progress = null;
		}
	}
}
