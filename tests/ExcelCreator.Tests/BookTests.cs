/*
 * Exercises the workbook API from end to end. Each test drives xls, the creator that TestBase
 * supplies, to create, read or overlay books, address cells and close them. It then opens the
 * saved files or streams with NPOI to check what was written. Pos and the offsets take the column
 * first, zero-based, and Text is called with the column before the row. The errors list is
 * expected to gain one entry for each failed call and none for each successful one.
 */
using System;
using System.ComponentModel;
using System.IO;
using ExcelCreator;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

public class BookTests : TestBase
{
	[Theory]
	[InlineData(xlVersion.ver2003)]
	[InlineData(xlVersion.ver2007)]
	public void CreateBook_SavesValuesWrittenThroughEveryAddressForm(xlVersion version)
	{
		string file = Temp("a" + Ext(version));
		Assert.Equal(0, xls.CreateBook(file, 2, version));
		xls.Cell("B2").Value = "b2";
		// A1 shifted by 2 columns and 3 rows lands on C4, which is read back below as row 3,
		// column 2.
		xls.Cell("A1", 2, 3).Value = 3.5;
		// CellOff keeps A5 as the corner and extends it by one column and one row, so all of A5:B6
		// gets true; B6 (row 5, column 1) is the cell checked.
		xls.CellOff("A5", 1, 1).Value = true;
		xls.Pos(0, 9).Value = new DateTime(2026, 12, 13);
		// PosOff adds the extent to the start, giving columns 3 to 4 and rows 0 to 1, so D1:E2 all
		// hold 7 and E2 is checked.
		xls.PosOff(3, 0, 1, 1).Value = 7;
		// Blanking B2:C2 overwrites the "b2" written first, which is why B2 is expected to read as
		// an empty string.
		xls.Cell("B2:C2").Value = null;
		xls.CloseBook(true);

		IWorkbook wb = Load(file);
		ISheet sheet = wb.GetSheetAt(0);
		Assert.Equal(version == xlVersion.ver2003, wb is HSSFWorkbook);
		Assert.Equal(2, wb.NumberOfSheets);
		Assert.Equal("", Text(sheet, 1, 1));
		Assert.Equal(3.5, sheet.GetRow(3).GetCell(2).NumericCellValue);
		Assert.True(sheet.GetRow(5).GetCell(1).BooleanCellValue);
		Assert.Equal(new DateTime(2026, 12, 13), sheet.GetRow(9).GetCell(0).DateCellValue);
		Assert.True(DateUtil.IsCellDateFormatted(sheet.GetRow(9).GetCell(0)));
		Assert.Equal(7, sheet.GetRow(1).GetCell(4).NumericCellValue);
		Assert.Empty(errors);
	}

	[Fact]
	public void CloseBook_WithoutSaveWritesNothing_AndASecondCloseDoesNothing()
	{
		string file = Temp("a.xlsx");
		xls.CreateBook(file, 1, xlVersion.ver2007);
		xls.Cell("A1").Value = 1;
		// The book is dropped without being written, and the named file is never made.
		xls.CloseBook(false);
		// No book is open any more, yet this close is expected to leave ErrorNo clear and to raise
		// no event.
		xls.CloseBook(true);

		Assert.False(File.Exists(file));
		Assert.Equal(xlErrorNo.errNoError, xls.ErrorNo);
		Assert.Empty(errors);
	}

	[Fact]
	public void ReadBook_ReturnsEachKindOfValue()
	{
		IWorkbook wb = NewWorkbook(xlVersion.ver2003);
		IRow row = wb.CreateSheet("S").CreateRow(0);
		row.CreateCell(0).SetCellValue(2.5);
		row.CreateCell(1).SetCellValue("text");
		row.CreateCell(2).SetCellValue(true);
		row.CreateCell(3).SetCellFormula("A1*2");
		row.CreateCell(4);
		// Formula cells are read from their cached result, so the book must be evaluated before it
		// is saved, or D1 would have no 5.0 to return.
		wb.GetCreationHelper().CreateFormulaEvaluator().EvaluateAll();

		xls.ReadBook(Save(wb, "read"));
		Assert.Equal(2.5, xls.Pos(0, 0).Value);
		Assert.Equal("text", xls.Pos(1, 0).Value);
		Assert.Equal(true, xls.Pos(2, 0).Value);
		Assert.Equal(5.0, xls.Pos(3, 0).Value);
		// E1 exists but is blank, and J10 has no row at all; both read as null.
		Assert.Null(xls.Pos(4, 0).Value);
		Assert.Null(xls.Pos(9, 9).Value);
	}

	[Fact]
	public void Password_OpensAProtectedWorkbook()
	{
		// Data/protected.xlsx is encrypted with the password "pw"; A1 holds "secret".
		string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "protected.xlsx");
		// Without the password the encrypted file fails with errDontOpen. Because the failed open
		// stores no book, the second ReadBook can still take the same slot.
		xls.ReadBook(file);
		Assert.Equal(xlErrorNo.errDontOpen, xls.ErrorNo);

		xls.Password = "pw";
		Assert.Equal(0, xls.ReadBook(file));
		Assert.Equal("secret", xls.Cell("A1").Value);
	}

	[Fact]
	public void OpenBook_FillsTheOutputFromEachTemplateForm_AndLeavesTheTemplate()
	{
		IWorkbook wb = NewWorkbook(xlVersion.ver2007);
		wb.CreateSheet("T").CreateRow(2).CreateCell(1).SetCellValue("**name");
		string template = Save(wb, "template");
		byte[] bytes = File.ReadAllBytes(template);

		Func<string, int>[] opens = {
			output => xls.OpenBook(output, template),
			output => xls.OpenBook(output, bytes),
			output => xls.OpenBook(output, new MemoryStream(bytes)),
		};
		// Each pass closes its book before the next one opens, because opening while a book is
		// still open fails with errDoubleOpen.
		for(int i = 0; i < opens.Length; i++){
			Assert.Equal(0, opens[i](Temp("out" + i + ".xlsx")));
			for(int n = 1; n <= 2; n++)
				xls.Cell("**name", 0, n).Value = "v" + n;
			xls.CloseBook(true);

			ISheet sheet = Load(Temp("out" + i + ".xlsx")).GetSheetAt(0);
			Assert.Equal("**name", Text(sheet, 1, 2));
			Assert.Equal("v1", Text(sheet, 1, 3));
			Assert.Equal("v2", Text(sheet, 1, 4));
		}
		// The template's B4 stays empty because the template is only read, and the filled copies
		// go to the output files.
		Assert.Equal("", Text(Load(template).GetSheetAt(0), 1, 3));
	}

	[Fact]
	public void CloseBook_ToAStream_WritesTheWorkbookAndLeavesNoTemporaryFile()
	{
		string template = Save(NewWorkbook(xlVersion.ver2003).CreateSheet("T").Workbook, "template");
		byte[] bytes = File.ReadAllBytes(template);
		// A book opened with no output name gets a work file. That file goes into this fresh
		// directory so the test can check that none is left behind.
		xls.TempPath = Directory.CreateDirectory(Temp("work")).FullName;

		Func<int>[] opens = {
			() => xls.CreateBook(1, xlVersion.ver2003),
			() => xls.OpenBook(template),
			() => xls.OpenBook(bytes),
			() => xls.OpenBook(new MemoryStream(bytes)),
		};
		foreach(Func<int> open in opens){
			Assert.Equal(0, open());
			xls.Cell("A1").Value = "streamed";
			MemoryStream stream = new MemoryStream();
			xls.CloseBook(true, stream);

			Assert.Equal("streamed", Text(Load(stream.ToArray()).GetSheetAt(0), 0, 0));
			Assert.Empty(Directory.GetFiles(xls.TempPath));
		}
	}

	[Fact]
	public void BooksOpenedEx_TakeValuesOnlyWhenSelected()
	{
		string template = Save(NewWorkbook(xlVersion.ver2007).CreateSheet("T").Workbook, "template");
		uint created = 0, read = 0;
		ulong overlaid = 0, embedded = 0;
		// Each Ex open takes the lowest id not in use, starting from 1, so the four books get 1 to
		// 4 in order.
		xls.CreateBookEx(Temp("created.xls"), 1, xlVersion.ver2003, ref created);
		xls.ReadBookEx(template, ref read);
		xls.OpenBookEx(Temp("overlaid.xlsx"), template, ref overlaid);
		xls.OpenBookEmbedEx(Temp("embedded.xlsx"), File.ReadAllBytes(template), ref embedded);
		Assert.Equal(new ulong[] { 1, 2, 3, 4 }, new ulong[] { created, read, overlaid, embedded });

		// Writes go only to the selected book. Selecting also clears the current range, so each
		// write addresses its cell again.
		xls.SelectBook(created);
		xls.Cell("A1").Value = "created";
		xls.SelectBook(overlaid);
		xls.Cell("A1").Value = "overlaid";
		xls.SelectBook(embedded);
		xls.Cell("A1").Value = "embedded";
		MemoryStream stream = new MemoryStream();
		xls.CloseBookEx(true, created);
		// The read book is closed without saving, so the template's A1 stays empty.
		xls.CloseBookEx(false, read);
		xls.CloseBookEx(true, overlaid);
		xls.CloseBookEx(true, embedded, stream);

		Assert.Equal("created", Text(Load(Temp("created.xls")).GetSheetAt(0), 0, 0));
		Assert.Equal("overlaid", Text(Load(Temp("overlaid.xlsx")).GetSheetAt(0), 0, 0));
		Assert.Equal("embedded", Text(Load(stream.ToArray()).GetSheetAt(0), 0, 0));
		Assert.Equal("", Text(Load(template).GetSheetAt(0), 0, 0));
		Assert.Empty(errors);
	}

	[Fact]
	public void EachFailure_SetsItsErrorAndRaisesTheEvent()
	{
		File.WriteAllText(Temp("text.xlsx"), "not a workbook");
		uint id = 0;
		// The calls run in order, and some depend on earlier ones. SheetNo fails with errNotOpen
		// while nothing is open; a.xlsx then opens, b.xlsx fails with errDoubleOpen, and the rest
		// act on a.xlsx.
		Action[] calls = {
			() => xls.ReadBook(Temp("missing.xlsx")),
			() => xls.ReadBookEx(Temp("missing.xlsx"), ref id),
			() => xls.ReadBook(Temp("text.xlsx")),
			() => xls.OpenBook(Temp("out.xlsx"), new byte[] { 1, 2, 3 }),
			() => xls.CreateBook("", 1, xlVersion.ver2007),
			() => xls.SheetNo = 0,
			() => xls.CreateBook(Temp("a.xlsx"), 1, xlVersion.ver2007),
			() => xls.CreateBook(Temp("b.xlsx"), 1, xlVersion.ver2007),
			() => xls.RefSheet = "nope",
			() => xls.SheetNo = 1,
			() => xls.Cell("A0").Value = 1,
			() => xls.Cell("**nope").Value = 1,
		};
		// Each expected error pairs with the call at the same index. For example, "A0" parses to
		// row -1 and so gives errLocate.
		xlErrorNo[] expected = {
			xlErrorNo.errDontOpen, xlErrorNo.errDontOpen, xlErrorNo.errComboFile, xlErrorNo.errEmbedFile,
			xlErrorNo.errInvalidFileName, xlErrorNo.errNotOpen, xlErrorNo.errNoError, xlErrorNo.errDoubleOpen,
			xlErrorNo.errNotSheet, xlErrorNo.errSheetNo, xlErrorNo.errLocate, xlErrorNo.errNotVariable,
		};
		for(int i = 0; i < calls.Length; i++){
			errors.Clear();
			calls[i]();
			Assert.Equal(expected[i], xls.ErrorNo);
			Assert.Equal(expected[i] == xlErrorNo.errNoError ? 0 : 1, errors.Count);
		}
		// ErrorMessage describes the last error, errNotVariable from the unknown variable.
		Assert.Equal("変数が存在しません。", xls.ErrorMessage);
	}

	[Fact]
	public void ErrorMessage_FollowsTheErrorAndKeepsTheNeutralTextsForAnotherCulture()
	{
		xls.ResourceCulture = new System.Globalization.CultureInfo("en-US");
		xls.ReadBook(Temp("missing.xlsx"));
		// Even under en-US the neutral Japanese text is expected, and the message follows each new
		// error: first errDontOpen, then errNotOpen.
		Assert.Equal("ファイルを開けません。", xls.ErrorMessage);
		xls.SheetNo = 0;
		Assert.Equal("ファイルがオープンされていません。", xls.ErrorMessage);
	}

	[Fact]
	public void DisposingTheContainer_ClosesOpenBooksWithoutSaving()
	{
		Container container = new Container();
		XlsCreator creator = new XlsCreator(container);
		uint id = 0;
		creator.CreateBook(Temp("a.xlsx"), 1, xlVersion.ver2007);
		creator.CreateBookEx(Temp("b.xlsx"), 1, xlVersion.ver2007, ref id);
		// Both books are expected to be closed without saving. Since a named book gets no file
		// until a saving close, neither file exists afterwards.
		container.Dispose();

		Assert.False(File.Exists(Temp("a.xlsx")));
		Assert.False(File.Exists(Temp("b.xlsx")));
	}
}
