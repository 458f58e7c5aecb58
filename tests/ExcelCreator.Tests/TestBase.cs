using System;
using System.Collections.Generic;
using System.IO;
using ExcelCreator;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

/// <summary>
/// A creator, a folder of its own and the errors it raised, for each test.
/// </summary>
public abstract class TestBase : IDisposable
{
	protected readonly XlsCreator xls = new XlsCreator();
	protected readonly string dir = Path.Combine(Path.GetTempPath(), "xlstest-" + Guid.NewGuid().ToString("N"));
	protected readonly List<xlErrorNo> errors = new List<xlErrorNo>();

	protected TestBase()
	{
		Directory.CreateDirectory(dir);
		xls.Error += (s, e) => errors.Add(e.ErrorNo);
	}

	protected string Temp(string name)
	{
		return Path.Combine(dir, name);
	}

	protected static string Ext(xlVersion version)
	{
		return version == xlVersion.ver2003 ? ".xls" : ".xlsx";
	}

	protected static IWorkbook Load(string file)
	{
		return Load(File.ReadAllBytes(file));
	}

	protected static IWorkbook Load(byte[] bytes)
	{
		return WorkbookFactory.Create(new MemoryStream(bytes));
	}

	/// <summary>
	/// The text of a cell of a saved sheet, "" where there is none.
	/// </summary>
	protected static string Text(ISheet sheet, int x, int y)
	{
		IRow row = sheet.GetRow(y);
		return row == null || row.GetCell(x) == null ? "" : row.GetCell(x).ToString();
	}

	/// <summary>
	/// Saves a workbook made with NPOI as a template and returns its path.
	/// </summary>
	protected string Save(IWorkbook wb,string name)
	{
		string file = Temp(name + (wb is HSSFWorkbook ? ".xls" : ".xlsx"));
		using(FileStream fs = File.Create(file))
			wb.Write(fs, false);
		return file;
	}

	protected static IWorkbook NewWorkbook(xlVersion version)
	{
		return version == xlVersion.ver2003 ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
	}

	protected void AssertErrors(params xlErrorNo[] expected)
	{
		Assert.Equal(expected, errors.ToArray());
	}

	public void Dispose()
	{
		xls.Dispose();
		Directory.Delete(dir, true);
	}
}
