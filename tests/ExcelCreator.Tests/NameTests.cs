using System.Drawing;
using System.Linq;
using ExcelCreator;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using Xunit;

public class NameTests : TestBase
{
	private static string Areas(CellPositionCollection cells)
	{
		return cells == null ? "null" : string.Join(",", cells.Cast<CellPosition>().Select(p => p.CellAddress));
	}

	/// <summary>
	/// A sheet with variables **a (A1, B6), **b (D1) and **m (G9, merged to H10), a print area
	/// A1:D4, the names multi (B2:C3 and E5), rows (3:4) and cols (C:D), and a second sheet.
	/// </summary>
	private string Template(xlVersion version)
	{
		IWorkbook wb = NewWorkbook(version);
		ISheet sheet = wb.CreateSheet("T");
		wb.CreateSheet("U");
		sheet.CreateRow(0).CreateCell(0).SetCellValue("**a");
		sheet.GetRow(0).CreateCell(3).SetCellValue("**b");
		sheet.CreateRow(5).CreateCell(1).SetCellValue("**a");
		sheet.GetRow(5).CreateCell(4).SetCellValue(12.5);
		sheet.CreateRow(8).CreateCell(6).SetCellValue("**m");
		sheet.AddMergedRegion(new CellRangeAddress(8, 9, 6, 7));
		sheet.CreateRow(12).CreateCell(0);
		wb.SetPrintArea(0, 0, 3, 0, 3);
		string[,] names = { { "multi", "T!$B$2:$C$3,T!$E$5" }, { "rows", "T!$3:$4" }, { "cols", "T!$C:$D" } };
		for(int i = 0; i < names.GetLength(0); i++){
			IName name = wb.CreateName();
			name.NameName = names[i, 0];
			name.RefersToFormula = names[i, 1];
		}
		return Save(wb, "names");
	}

	[Fact]
	public void Variables_AreFoundInTheSheetAndThePrintArea()
	{
		xls.ReadBook(Template(xlVersion.ver2007));
		Assert.True(xls.VarCheck("**b"));
		Assert.False(xls.VarCheck("**m"));
		Assert.Equal(new Size(1, 5), xls.GetVarNamePos("**a", 1));
		Assert.Equal("**a:A1 **b:D1 **a:B6 **m:G9:H10", string.Join(" ", xls.GetVarNames.Cast<CellPosition>().Select(p => p.Name + ":" + p.CellAddress)));
		Assert.Empty(errors);

		Assert.Equal(new Size(-1, -1), xls.GetVarNamePos("**a", 2));
		AssertErrors(xlErrorNo.errNotVariable);
		xls.SheetNo = 1;
		xls.Cell("A5").Value = "**m";
		Assert.True(xls.VarCheck("**m"));
	}

	[Theory]
	[InlineData(xlVersion.ver2003)]
	[InlineData(xlVersion.ver2007)]
	public void DefinedNames_AreReadChangedAndKept(xlVersion version)
	{
		string file = Template(version);
		xls.ReadBook(file);
		Assert.Equal(new[] { "multi", "rows", "cols" }, xls.RangeNames.Skip(1));
		Assert.Equal(new Size(1, 1), xls.GetNamePos("multi"));
		Assert.Equal("B2:C3,E5", Areas(xls.GetRangeAddress("multi")));
		Assert.Equal("3:4", Areas(xls.GetRangeAddress("rows")));
		Assert.Equal("C:D", Areas(xls.GetRangeAddress("cols")));

		xls.ModifyRange("multi", new CellPosition(1, 1, 2, 2), 1, 1);
		xls.AppendRange("multi", new CellPosition(7, 7, 7, 7));
		xls.DeleteRange("multi", new CellPosition(4, 4, 4, 4));
		xls.ModifyRange("rows", new CellPosition(-1, 2, -1, 3), 0, 2);
		xls.ModifyRange("cols", new CellPosition(2, -1, 3, -1), -2, 0);
		xls.AppendRange("made", new CellPosition(0, -1, 0, -1));
		Assert.Empty(errors);
		xls.CloseBook(true);

		xls.ReadBook(file);
		Assert.Equal("B2:D4,H8", Areas(xls.GetRangeAddress("multi")));
		Assert.Equal("3:6", Areas(xls.GetRangeAddress("rows")));
		Assert.Equal("null", Areas(xls.GetRangeAddress("cols")));
		Assert.Equal("A:A", Areas(xls.GetRangeAddress("made")));
		xls.DeleteName("made", 0);
		xls.DeleteName("multi");
		Assert.Equal(new[] { "rows" }, xls.RangeNames.Skip(1));
	}

	[Fact]
	public void NameCalls_WithAMissingNameOrAreaSetTheirErrors()
	{
		xls.ReadBook(Template(xlVersion.ver2007));
		xls.AppendRange("multi", null);
		xls.DeleteRange("multi", new CellPosition(-1, -1, -1, -1));
		xls.ModifyRange("multi", new CellPosition(9, 9, 9, 9), 1, 1);
		xls.GetRangeAddress("nope");
		xls.DeleteName("nope");
		AssertErrors(xlErrorNo.errLocate, xlErrorNo.errLocate, xlErrorNo.errNoData, xlErrorNo.errNoData, xlErrorNo.errNoData);
	}

	[Theory]
	[InlineData(xlVersion.ver2003)]
	[InlineData(xlVersion.ver2007)]
	public void Inspection_ReportsMergesValidationsStringsAndExtents(xlVersion version)
	{
		IWorkbook wb = NewWorkbook(version);
		ISheet sheet = wb.CreateSheet("T");
		sheet.CreateRow(1).CreateCell(1).SetCellValue("x");
		sheet.CreateRow(3).CreateCell(4).SetCellValue("y");
		sheet.CreateRow(7).CreateCell(0);
		sheet.AddMergedRegion(new CellRangeAddress(1, 2, 1, 3));
		IDataValidationHelper helper = sheet.GetDataValidationHelper();
		IDataValidation list = helper.CreateValidation(helper.CreateExplicitListConstraint(new[] { "A", "B" }), new CellRangeAddressList(1, 3, 1, 1));
		list.CreatePromptBox("title", "prompt");
		sheet.AddValidationData(list);
		sheet.AddValidationData(helper.CreateValidation(helper.CreateintConstraint(OperatorType.GREATER_THAN, "5", null), new CellRangeAddressList(4, 4, 2, 3)));
		xls.ReadBook(Save(wb, "inspect"));

		Assert.Equal("B2:D3", Areas(xls.GetMergeCells()));
		Assert.Equal(2, xls.GetDataValidationCount());
		DataValidation first = xls.GetDataValidation(0), second = xls.GetDataValidation(1);
		Assert.Equal(DataValidationType.List, first.type);
		Assert.Equal(new[] { "A", "B" }, first.data);
		Assert.Equal("title/prompt", first.promptTitle + "/" + first.prompt);
		Assert.Equal("B2:B4", Areas(first.cellPositions));
		Assert.Equal(DataValidationType.Whole, second.type);
		Assert.Equal(DataValidationOperator.GreaterThan, second._operator);
		Assert.Equal("5", second.min);
		Assert.Equal("C5:D5", Areas(second.cellPositions));
		Assert.Null(xls.GetDataValidation(2));
		Assert.Equal(2, xls.SharedStringCount);
		Assert.Equal("y", xls.SharedStringData(1));
		Assert.Equal(new Size(5, 4), xls.MaxData(new xlPoint(0, 0)));
		Assert.Equal(new Size(4, 3), xls.MaxData(new xlPoint(1, 1)));
		Assert.Equal(new Size(5, 8), xls.MaxArea(new xlPoint(0, 0)));
		Assert.Equal(new Size(0, 0), xls.MaxData(new xlPoint(5, 0)));
	}

	[Theory]
	[InlineData(xlVersion.ver2003)]
	[InlineData(xlVersion.ver2007)]
	public void BookSettings_AreKeptInTheSavedFile(xlVersion version)
	{
		string file = Temp("a" + Ext(version));
		xls.CreateBook(file, 1, version);
		xls.KeyWord = "monthly report";
		xls.DefFontName = "Arial";
		xls.DefFontPoint = 14;
		xls.CloseBook(true);

		IWorkbook wb = Load(file);
		HSSFWorkbook hw = wb as HSSFWorkbook;
		Assert.Equal("monthly report", hw != null ? hw.SummaryInformation.Keywords : ((XSSFWorkbook)wb).GetProperties().CoreProperties.Keywords);
		Assert.Equal("Arial", wb.GetFontAt(0).FontName);
		Assert.Equal(14, wb.GetFontAt(0).FontHeightInPoints);
	}
}
