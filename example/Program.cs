// Creates a workbook with a few values on two named sheets, saves it, reads it back and prints
// what it read: dotnet run --project example -- PATH (.xls or .xlsx)
using System;
using ExcelCreator;

class Program
{
	static int Main(string[] args)
	{
		string file = args.Length > 0 ? args[0] : "example.xlsx";
		xlVersion version = file.EndsWith(".xls") ? xlVersion.ver2003 : xlVersion.ver2007;
		using(XlsCreator xls = new XlsCreator()){
			xls.CreateBook(file, 2, version);
			xls.SheetNo = 0;
			xls.SheetName = "Items";
			xls.Cell("A1").Value = "Item";
			xls.Cell("B1").Value = "Price";
			xls.Cell("A2").Value = "Apple";
			xls.Cell("B2").Value = 120;
			xls.SheetNo = 1;
			xls.SheetName = "Notes";
			xls.Cell("A1").Value = "Made by the example";
			xls.CloseBook(true);
			if(xls.ErrorNo != xlErrorNo.errNoError){
				Console.Error.WriteLine(xls.ErrorMessage);
				return 1;
			}

			xls.ReadBook(file);
			for(int i = 0; i < xls.SheetCount; i++){
				xls.SheetNo = i;
				Console.WriteLine("[" + xls.SheetName + "]");
				var size = xls.MaxData(new xlPoint(0, 0));
				for(int y = 0; y < size.Height; y++){
					for(int x = 0; x < size.Width; x++)
						Console.Write((x > 0 ? "\t" : "") + xls.Pos(x, y).Value);
					Console.WriteLine();
				}
			}
			xls.CloseBook(false);
		}
		return 0;
	}
}
