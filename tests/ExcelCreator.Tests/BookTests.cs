using System;
using System.IO;
using ExcelCreator;
using Xunit;

public class BookTests : TestBase
{
	[Fact]
	public void CreateBook_WritesValues()
	{
		string file = Temp("a.xlsx");
		xls.CreateBook(file, 1, xlVersion.ver2007);
		xls.Cell("B2").Value = "x";
		xls.CloseBook(true);
		Assert.Equal("x", Load(file).GetSheetAt(0).GetRow(1).GetCell(1).StringCellValue);
	}
}
