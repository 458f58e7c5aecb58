using System;
using System.IO;
using ExcelCreator;
using NPOI.SS.UserModel;

public abstract class TestBase : IDisposable
{
	protected readonly XlsCreator xls = new XlsCreator();
	protected readonly string dir = Path.Combine(Path.GetTempPath(), "xlstest-" + Guid.NewGuid().ToString("N"));

	protected TestBase()
	{
		Directory.CreateDirectory(dir);
	}

	protected string Temp(string name)
	{
		return Path.Combine(dir, name);
	}

	protected static IWorkbook Load(string file)
	{
		using(FileStream fs = File.OpenRead(file))
			return WorkbookFactory.Create(fs);
	}

	public void Dispose()
	{
		xls.Dispose();
		Directory.Delete(dir, true);
	}
}
