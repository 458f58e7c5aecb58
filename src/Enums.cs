namespace ExcelCreator {
	using System;

	/// <summary>
	/// 作成するブックのバージョン
	/// </summary>
	public enum xlVersion { ver2003, ver2007 }

	/// <summary>
	/// エラー番号
	/// </summary>
	public enum xlErrorNo {
		errNoError = 0,
		errDontOpen, errFileHandle, errNotOpen, errSheetNo, errWrite, errAction, errDataCat,
		errErrorValue, errComboFile, errClear, errCopy, errPaste, errInsert, errDelete, errLength,
		errLocate, errAttr, errParam, errNoData, errEndOfData, errVarPoint, errBreakCount,
		errMemory1, errMemory2, errOther, errFunction, errDupOpen, errNotSheet, errAppError,
		errSaveAbort, errNotVariable, errFileType, errVersion, errSaveStream, errSaveDelete,
		errCreate, errTempCreate, errTempOpen, errStream, errProtect, errDoubleOpen, errMutex,
		errMaxFileName, errInvalidFileName, errEmbedFile
	}

	/// <summary>
	/// スケールモード
	/// </summary>
	public enum ScaleMode { Millimeter }

	/// <summary>
	/// 印刷方向
	/// </summary>
	public enum xlOrientation { Portrait, Landscape }

	/// <summary>
	/// 印刷時の中央配置
	/// </summary>
	public enum xlPageCenter { None, Horizontal, Vertical, Both }

	/// <summary>
	/// ページの方向
	/// </summary>
	public enum xlPageOrder { DownThenOver, OverThenDown }

	/// <summary>
	/// 変数挿入モード
	/// </summary>
	public enum xlVarInsertMode { Normal, Insert }

	/// <summary>
	/// プログレスの種類
	/// </summary>
	public enum xlProgressType { PDF }

	/// <summary>
	/// PDFの画像形式
	/// </summary>
	public enum xlImageType { Jpeg, Png }

	/// <summary>
	/// PDFの暗号化方式
	/// </summary>
	public enum xlPDFEncryptionType { None, RC4_40, RC4_128 }

	/// <summary>
	/// PDFの許可
	/// </summary>
	[Flags]
	public enum xlPDFPermit { None = 0, Print = 1, Modify = 2, Copy = 4, Annotations = 8 }

	/// <summary>
	/// 描画方式
	/// </summary>
	public enum LegacyDraw { Default, Legacy }

	/// <summary>
	/// 入力規則の種類
	/// </summary>
	public enum DataValidationType { Any, Whole, Decimal, List, Date, Time, TextLength, Custom }

	/// <summary>
	/// 入力規則の演算子
	/// </summary>
	public enum DataValidationOperator {
		Between, NotBetween, Equal, NotEqual, GreaterThan, LessThan, GreaterThanOrEqual, LessThanOrEqual
	}

	/// <summary>
	/// セル位置（0オリジン）
	/// </summary>
	public struct xlPoint
	{
		public int X;
		public int Y;

		public xlPoint(int x,int y)
		{
			X = x;
			Y = y;
		}
	}
}
