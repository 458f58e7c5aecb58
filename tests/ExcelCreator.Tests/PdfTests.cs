using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ExcelCreator;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.Content;
using PdfSharpCore.Pdf.Content.Objects;
using PdfSharpCore.Pdf.IO;
using Xunit;

public class PdfTests : TestBase
{
	/// <summary>
	/// Creates a book with two sheets and rows × 2 values on the first.
	/// </summary>
	private void Fill(int rows)
	{
		for(int y = 0; y < rows; y++){
			xls.Pos(0, y).Value = "Row " + y;
			xls.Pos(1, y).Value = y;
		}
		xls.SheetNo = 1;
		xls.Cell("B2").Value = "second";
		xls.SheetNo = 0;
	}

	/// <summary>
	/// The number of texts drawn on each page.
	/// </summary>
	private static int[] Texts(PdfDocument doc)
	{
		return doc.Pages.Cast<PdfPage>().Select(p => ContentReader.ReadContent(p).OfType<COperator>().Count(o => o.OpCode.Name == "Tj")).ToArray();
	}

	private static PdfDocument Open(Stream pdf,string password = null)
	{
		pdf.Position = 0;
		return password == null ? PdfReader.Open(pdf, PdfDocumentOpenMode.ReadOnly) : PdfReader.Open(pdf, password, PdfDocumentOpenMode.ReadOnly);
	}

	private static PdfDocument Open(string pdf)
	{
		return Open(new MemoryStream(File.ReadAllBytes(pdf)));
	}

	[Fact]
	public void EveryPdfClose_WritesOnePageASheetBesidesTheWorkbook()
	{
		string pdf = Temp("out.pdf"), book = Temp("book.xlsx");
		MemoryStream pdfStream = null, excel = null;
		Action<Action<uint>> ex = close => { uint id = 0; xls.CreateBookEx(book, 2, xlVersion.ver2007, ref id); Fill(3); close(id); };
		Action<Action> single = close => { xls.CreateBook(book, 2, xlVersion.ver2007); Fill(3); close(); };
		Action[] closes = {
			() => single(() => xls.CloseBook(true, pdf, false)),
			() => single(() => xls.CloseBook(true, pdfStream, false)),
			() => single(() => xls.CloseBook(true, excel, pdf)),
			() => single(() => xls.CloseBook(true, excel, pdfStream)),
			() => ex(id => xls.CloseBookEx(true, id, pdf, false)),
			() => ex(id => xls.CloseBookEx(true, (ulong)id, pdf, false)),
			() => ex(id => xls.CloseBookEx(true, id, pdfStream, false)),
			() => ex(id => xls.CloseBookEx(true, (ulong)id, pdfStream, false)),
			() => ex(id => xls.CloseBookEx(true, id, excel, pdf)),
			() => ex(id => xls.CloseBookEx(true, (ulong)id, excel, pdf)),
			() => ex(id => xls.CloseBookEx(true, id, excel, pdfStream)),
			() => ex(id => xls.CloseBookEx(true, (ulong)id, excel, pdfStream)),
		};
		foreach(Action close in closes){
			File.Delete(pdf);
			File.Delete(book);
			pdfStream = new MemoryStream();
			excel = new MemoryStream();
			close();

			PdfDocument doc = pdfStream.Length > 0 ? Open(pdfStream) : Open(pdf);
			Assert.Equal(new[] { 6, 1 }, Texts(doc));
			IEnumerable<byte> saved = excel.Length > 0 ? excel.ToArray() : File.ReadAllBytes(book);
			Assert.Equal("Row 2", Text(Load(saved.ToArray()).GetSheetAt(0), 0, 2));
		}
		Assert.Empty(errors);
	}

	[Fact]
	public void CloseBook_DeletesOnlyACreatedWorkbook_AndWritesNoPdfWithoutMode()
	{
		string book = Temp("book.xls");
		xls.CreateBook(book, 2, xlVersion.ver2003);
		Fill(1);
		xls.CloseBook(true, Temp("created.pdf"), true);
		Assert.False(File.Exists(book));
		Assert.True(File.Exists(Temp("created.pdf")));

		xls.CreateBook(book, 1, xlVersion.ver2003);
		xls.CloseBook(true);
		xls.ReadBook(book);
		xls.CloseBook(true, Temp("read.pdf"), true);
		Assert.True(File.Exists(book));

		xls.ReadBook(book);
		xls.CloseBook(false, Temp("none.pdf"), false);
		Assert.False(File.Exists(Temp("none.pdf")));
		Assert.Empty(errors);
	}

	[Fact]
	public void CloseBook_ToABadPdfPath_SetsItsError_AndLeavesTheBookOpen()
	{
		uint id = 0;
		xls.CreateBook(Temp("kept.xlsx"), 1, xlVersion.ver2007);
		xls.CloseBook(true, "", false);
		xls.CloseBook(true);
		Assert.True(File.Exists(Temp("kept.xlsx")));
		xls.CreateBookEx(1, xlVersion.ver2007, ref id);
		xls.CloseBookEx(true, id, Temp("missing/out.pdf"), false);
		AssertErrors(xlErrorNo.errInvalidFileName, xlErrorNo.errSaveAbort);
	}

	[Fact]
	public void PdfOptions_AreAppliedToTheDocument()
	{
		xls.CreateBook(Temp("book.xlsx"), 2, xlVersion.ver2007);
		Fill(20);
		xls.PrintArea(0, 0, 0, 4);
		xls.PDF.Title = "Title";
		xls.PDF.Author = "Author";
		xls.PDF.Subject = "Subject";
		xls.PDF.Creator = "Creator";
		xls.PDF.Producer = "Producer";
		xls.PDF.ApplyPrintArea = true;
		xls.PDF.EncryptionType = xlPDFEncryptionType.RC4_128;
		xls.PDF.UserPassword = "user";
		xls.PDF.OwnerPassword = "owner";
		xls.PDF.Permit = xlPDFPermit.Print;
		MemoryStream pdf = new MemoryStream();
		xls.CloseBook(true, pdf, false);

		Assert.ThrowsAny<Exception>(() => Open(pdf));
		PdfDocument doc = Open(pdf, "user");
		Assert.Equal("Title|Author|Subject|Creator", string.Join("|", doc.Info.Title, doc.Info.Author, doc.Info.Subject, doc.Info.Creator));
		Assert.Contains("Producer", doc.Info.Producer);
		Assert.Equal(new[] { 5, 1 }, Texts(doc));
		int permissions = int.Parse(Regex.Match(Encoding.ASCII.GetString(pdf.ToArray()), @"/P (-?\d+)").Groups[1].Value);
		Assert.Equal(4, permissions & (4 | 8 | 16 | 32));
	}

	[Fact]
	public void Progress_FiresEachPage_AndStopWritesNoPdf()
	{
		List<string> seen = new List<string>();
		bool stop = false;
		xls.Progress += (s, e) => { seen.Add(e.Type + " " + e.Count + "/" + e.Total); e.Stop = stop; };
		MemoryStream pdf = new MemoryStream();
		xls.CreateBook(2, xlVersion.ver2007);
		xls.CloseBook(true, pdf, false);
		Assert.Equal(new[] { "PDF 1/2", "PDF 2/2" }, seen);
		Assert.True(pdf.Length > 0);

		stop = true;
		pdf = new MemoryStream();
		xls.CreateBook(2, xlVersion.ver2007);
		xls.CloseBook(true, pdf, false);
		Assert.Equal(new[] { "PDF 1/2", "PDF 2/2", "PDF 1/2" }, seen);
		Assert.Equal(0, pdf.Length);
	}

	[Fact]
	public void ProgressDialog_IsShownDuringTheRun_AndItsCancelStopsIt()
	{
		int shown = 0;
		xls.PDF.ProgressDialog = true;
		xls.Progress += (s, e) => shown = -1;
		Timer timer = new Timer { Interval = 1, Enabled = true };
		timer.Tick += (s, e) => {
			shown = Math.Max(shown, Application.OpenForms.Count);
			foreach(Button button in Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<Button>()))
				button.PerformClick();
		};
		MemoryStream pdf = new MemoryStream();
		xls.CreateBook(50, xlVersion.ver2007);
		xls.CloseBook(true, pdf, false);
		timer.Dispose();

		Assert.Equal(1, shown);
		Assert.Equal(0, pdf.Length);
		Assert.Empty(Application.OpenForms);
	}
}
