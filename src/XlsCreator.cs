namespace ExcelCreator {
	using System;
	using JalvoRia.ExcelCreator;
	using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;
	using System.Drawing.Printing;
	using System.IO;

	[System.Drawing.ToolboxBitmap(typeof(ExcelCreator.XlsCreator))]
	public class XlsCreator : System.ComponentModel.Component
	{
		/// <summary>
		/// 必要なデザイナ変数。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// xlsCreator.dllのインスタンスオブジェクト（公開しない）
		/// </summary>
		private XlsCrtR.XlsCrt		m_XlsCrt;

		/// <summary>
		/// XlsViewオブジェクト（公開しない）
		/// </summary>
		private XlsView				m_XlsView;

		/// <summary>
		/// XlsCellオブジェクト（公開しない）
		/// </summary>
		private XlsCell				m_XlsCell;

		/// <summary>
		/// XlsPDFOptionオブジェクト（公開しない）
		/// </summary>
		private XlsPDFOption		m_XlsPDFOption;

		/// <summary>
		/// 倍角文字モード状態
		/// </summary>
		private bool				m_bDoubleMode;

		/// <summary>
		/// オーバーフィット設定
		/// </summary>
		private bool				m_bOverFit;

		/// <summary>
		/// エラー情報
		/// </summary>
		private xlErrorNo			m_nErrorNo;
		
		/// <summary>
		/// エラーメッセージ
		/// </summary>
		private string				m_strErrorMessage;

		/// <summary>
		/// プログレスダイアログ状態
		/// </summary>
		private bool				m_bProgressDialog;

		/// <summary>
		/// ブックハンドル
		/// </summary>
		private int					m_hBook;

		/// <summary>
		/// テンポラリフォルダのパス
		/// </summary>
		private string				m_strTempPath;

		/// <summary>
		/// スケールモード
		/// </summary>
		private ScaleMode			m_scaleMode;

		/// <summary>
		/// プログレスダイアログ
		/// </summary>
		internal frmProgress		m_Progress;

		/// <summary>
		/// エラーカスタムイベント
		/// </summary>
		public	event			XlsCreatorEventHandler			Error
		{
			// Handlers are kept in the private delegate m_ErrorHandler through Combine and Remove.
			add{this.m_ErrorHandler = (XlsCreatorEventHandler) System.Delegate.Combine(this.m_ErrorHandler,value);}
			remove{this.m_ErrorHandler = (XlsCreatorEventHandler) System.Delegate.Remove(this.m_ErrorHandler,value);}
		}

		/// <summary>
		/// プログレスカスタムイベント
		/// </summary>
		public	event			XlsCreatorProgressHandler		Progress
		{
			add{this.m_ProgressHandler = (XlsCreatorProgressHandler) System.Delegate.Combine(this.m_ProgressHandler,value);}
			remove{this.m_ProgressHandler = (XlsCreatorProgressHandler) System.Delegate.Remove(this.m_ProgressHandler,value);}
		}

		/// <summary>
		/// エラーハンドラ
		/// </summary>
		protected virtual void OnError(XlsCreatorEventArgs e)
		{
			// With no subscribers, the error is only recorded in ErrorNo.
			if(m_ErrorHandler != null)
				m_ErrorHandler(this,e);
		}

		/// <summary>
		/// プログレスハンドラ
		/// </summary>
		protected virtual void OnProgress(XlsCreatorProgressArgs e)
		{
			if(m_ProgressHandler != null)
				m_ProgressHandler(this,e);
		}

		/// <summary>
		/// エラーカスタムイベント用デリゲート(非公開)
		/// </summary>
		private XlsCreatorEventHandler		m_ErrorHandler;
		/// <summary>
		/// プログレスカスタムイベント用デリゲート(非公開)
		/// </summary>
		private XlsCreatorProgressHandler	m_ProgressHandler;

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Views are closed first. The native instance exists only outside design mode, so it
			// is disposed only there.
			m_XlsView.AllClose();

			if (!this.DesignMode) {
				this.m_XlsCrt.Dispose();
			}
			
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// ログファイルのパスを得る
		/// </summary>
		string	m_strLogFilePath = "";


		/// <summary>
		/// XlsCreator クラスのインスタンスを初期化します。
		/// </summary>
		public XlsCreator()
		{

			// この呼び出しはデザイナで必要です。
			InitializeComponent();

			// インスタンス変数を初期化
			Initialize();
		}
		/// <summary>
		/// XlsCreator クラスのインスタンスを初期化します。
		/// </summary>
		public 	XlsCreator(IContainer container)
		{
			//
			// Windows.Forms クラス コンポジション デザイナ サポートに必要です
			//
			container.Add(this);

			// この呼び出しはデザイナで必要です。ここではInitializeComponentを呼び出す。
			InitializeComponent();

			// インスタンス変数を初期化
			Initialize();
		}

		/// <summary>
		/// 変数の初期化
		/// </summary>
		private void Initialize()
		{
			//初期化
			if(!this.DesignMode) {
				// Outside the designer this creates the native instance; every workbook call
				// depends on it.
				this.m_XlsCrt = new XlsCrtR.XlsCrt(800912677,typeof(XlsCreator));
			}
			this.m_XlsView = new XlsView(this);
			this.m_XlsCell = new XlsCell(this);
			this.m_XlsPDFOption	 = new XlsPDFOption(this);
			m_bDoubleMode = false;
			m_bProgressDialog = false;
			m_bOverFit = false;
			m_strErrorMessage = "";
			m_nErrorNo = xlErrorNo.errNoError;
			// -1 means that no book is open.
			m_hBook = -1;
			m_strTempPath	= "";
			m_scaleMode = ScaleMode.Millimeter;
		}

		/// <summary>
		/// 新しいエクセルブックを作成する
		/// </summary>
		/// <param name="strFileName">ブック名（フルパス）</param>
		/// <param name="sheetmax">シート数</param>
		/// <param name="version">作成するバージョン</param>
		/// <returns>0以上でブックハンドル（無効 なら－1）</returns>
		public int CreateBook(string strFileName,int sheetmax,xlVersion version)
		{
			m_hBook = this.m_XlsCrt.CreateBook(strFileName,sheetmax,version);
			SetError(this.m_XlsCrt.ErrorNo);
			return m_hBook;
		}
		/// <summary>
		/// 既存のエクセルファイルを読み込む
		/// </summary>
		/// <param name="strFileName">ブック名（フルパス）</param>
		/// <returns>0以上でブックハンドル（無効 なら－1）</returns>
		public int ReadBook(string strFileName)
		{
			m_hBook = this.m_XlsCrt.ReadBook(strFileName);
			SetError(this.m_XlsCrt.ErrorNo);
			return m_hBook;
		}
		/// <summary>
		/// オーバーレイの為のファイルをオープンする
		/// </summary>
		/// <param name="strFileName">ブック名（フルパス）</param>
		/// <param name="strOverlay">オーバーレイに使うブック名（フルパス）</param>
		/// <returns>0以上でブックハンドル（無効 なら－1）</returns>
		public int OpenBook(string strFileName,string strOverlay)
		{
			m_hBook = this.m_XlsCrt.OpenBook(strFileName,strOverlay);
			SetError(this.m_XlsCrt.ErrorNo);
			return m_hBook;
		}

		/// <summary>
		/// オーバーレイデータを作成する
		/// </summary>
		/// <param name="outputFileName">作成するオーバーレイデータのファイルパス</param>
		/// <param name="templateBinary">テンプレートのバイナリデータ</param>
		/// <returns>ブックハンドル（無効 なら－1）</returns>
		public int OpenBook(string outputFileName, byte[] templateBinary) {
			return this.OpenBookEmbed(outputFileName, templateBinary);
		}

		/// <summary>
		/// オーバーレイデータを作成する
		/// </summary>
		/// <param name="outputFileName">作成するオーバーレイデータのファイルパス</param>
		/// <param name="templateStream">テンプレートのストリーム</param>
		/// <returns>ブックハンドル（無効 なら－1）</returns>
		public int OpenBook(string outputFileName, Stream templateStream) {
			return this.OpenBookEmbed(outputFileName, templateStream);
		}

		/// <summary>
		/// メモリ上に作成したデータをもとにオーバーレイファイルを作成する。
		/// </summary>
		/// <param name="strFileName">ブック名（フルパス）</param>
		/// <param name="bytes">テンプレートが入っている配列</param>
		/// <returns></returns>
		public int OpenBookEmbed(string strFileName,byte[] bytes)
		{
			m_hBook = this.m_XlsCrt.OpenBookEmbed(strFileName,bytes);
			SetError(this.m_XlsCrt.ErrorNo);
			return m_hBook;
		}
		/// <summary>
		/// ストリーム上のデータをもとにオーバーレイファイルを作成する。
		/// </summary>
		/// <param name="strFileName">ブック名（ファイル拡張子の基準とする)</param>
		/// <param name="stream">テンプレートとなる Excel ファイルが入ったストリーム</param>
		/// <returns></returns>
		public int OpenBookEmbed(string strFileName,Stream stream)
		{
			m_hBook = this.m_XlsCrt.OpenBookEmbed(strFileName,stream);
			SetError(this.m_XlsCrt.ErrorNo);
			return m_hBook;
		}
		/// <summary>
		/// エクセルファイルを閉じる
		/// </summary>
		/// <param name="mode">False:来ファイルを保存し開いていたファイルを閉じる True:保存して閉じる</param>
		public void CloseBook(bool mode)
		{
			// A value below 0 means no book is open, so a second close does nothing. The handle is
			// cleared before the native close, so it stays cleared even if the close fails.
			if (m_hBook < 0)
				return;
			m_hBook = -1;
			// Handle 0 selects the book opened through the non-Ex methods.
			this.m_XlsCrt.SelectBook(0);
			this.m_XlsCrt.CloseBook(mode);
			SetError(this.m_XlsCrt.ErrorNo);
		}
		/// <summary>
		/// 新しいエクセルブックを作成する
		/// </summary>
		/// <param name="sheetmax">シート数</param>
		/// <param name="version">作成するバージョン</param>
		/// <returns>0以上でブックハンドル（無効 なら－1）</returns>
		public int CreateBook(int sheetmax,xlVersion version)
		{
			m_hBook = this.m_XlsCrt.CreateBook(sheetmax,version);
			SetError(this.m_XlsCrt.ErrorNo);
			return m_hBook;
		}
		/// <summary>
		/// オーバーレイの為のファイルをオープンする
		/// </summary>
		/// <param name="strOverlay">オーバーレイに使うブック名（フルパス）</param>
		/// <returns>0以上でブックハンドル（無効 なら－1）</returns>
		public int OpenBook(string strOverlay)
		{
			m_hBook = this.m_XlsCrt.OpenBook(strOverlay);
			SetError(this.m_XlsCrt.ErrorNo);
			return m_hBook;
		}

		/// <summary>
		/// テンプレートの為のファイルをオープンする
		/// </summary>
		/// <param name="templateBinary">テンプレートオーバーレイ元を入れた Byteデータ</param>
		/// <returns>ブックハンドル（無効 なら－1）</returns>
		public int OpenBook(byte[] templateBinary) {
			return this.OpenBookEmbed(templateBinary);
		}

		/// <summary>
		/// テンプレートの為のファイルをオープンする
		/// </summary>
		/// <param name="templateStream">テンプレートオーバーレイ元を入れた Stream</param>
		/// <returns>ブックハンドル（無効 なら－1）</returns>
		public int OpenBook(Stream templateStream) {
			return this.OpenBookEmbed(templateStream);
		}

		/// <summary>
		/// テンプレートを参照してオーバーレイをオープン
		/// </summary>
		/// <param name="bytes">テンプレートの ByteData</param>
		/// <returns>0以上でブックハンドル（無効 なら－1）</returns>
		public int OpenBookEmbed(byte[] bytes)
		{
			m_hBook = this.m_XlsCrt.OpenBookEmbed(bytes);
			SetError(this.m_XlsCrt.ErrorNo);
			return m_hBook;
		}
		/// <summary>
		/// テンプレートを参照してオーバーレイをオープン
		/// </summary>
		/// <param name="stream">テンプレートの Stream</param>
		/// <returns>0以上でブックハンドル（無効 なら－1）</returns>
		public int OpenBookEmbed(Stream stream)
		{
			m_hBook = this.m_XlsCrt.OpenBookEmbed(stream);
			SetError(this.m_XlsCrt.ErrorNo);
			return m_hBook;
		}


		/// <summary>
		/// エクセルファイルを閉じる
		/// </summary>
		/// <param name="mode">False:来ファイルを保存し開いていたファイルを閉じる True:保存して閉じる</param>
		/// <param name="stream">エクセルファイルのストリーム</param>
		public void CloseBook(bool mode,Stream stream)
		{
			string strFileName;
			bool bStream;

			if (m_hBook < 0)
				return;
			m_hBook = -1;
			this.m_XlsCrt.SelectBook(0);

			// The file name and stream flag must be read before CloseBook, because the temporary
			// file is deleted only after the data has been written to the stream.
			strFileName = this.m_XlsCrt.GetFileName();
			bStream = this.m_XlsCrt.IsStream;

			this.m_XlsCrt.CloseBook(mode,stream);
			// A failed temp-file delete is ignored. The reported error comes from the native
			// close.
			try {
				if(bStream == true)
					System.IO.File.Delete(strFileName);
			}catch{}
			
			SetError(this.m_XlsCrt.ErrorNo);
		}

		/// <summary>
		/// 新しいエクセルブックを作成する
		/// </summary>
		/// <param name="strFileName">ブック名（フルパス）</param>
		/// <param name="sheetmax">シート数</param>
		/// <param name="version">作成するバージョン</param>
		/// <param name="pID">Excelletクリエータハンドル</param>
		/// <returns>0以上でブックハンドル（無効 なら－1）</returns>
		public int CreateBookEx(string strFileName,int sheetmax,xlVersion version,ref uint pID){
			int		nRet;

			nRet = this.m_XlsCrt.CreateBookEx(strFileName,sheetmax,version,ref pID);
			SetError(this.m_XlsCrt.ErrorNo);
			return nRet;
		}
		/// <summary>
		/// 新しいエクセルブックを作成する
		/// </summary>
		/// <param name="strFileName">ブック名（フルパス）</param>
		/// <param name="sheetmax">シート数</param>
		/// <param name="version">作成するバージョン</param>
		/// <param name="pID">Excelletクリエータハンドル</param>
		/// <returns>0以上でブックハンドル（無効 なら－1）</returns>
		public int CreateBookEx(string strFileName,int sheetmax,xlVersion version,ref ulong pID){
			int		nRet;
			uint	uTemp = 0;

			nRet = this.m_XlsCrt.CreateBookEx(strFileName,sheetmax,version,ref uTemp);
			// The ID is always produced as uint, so widening it to ulong loses nothing.
			pID = uTemp;
			SetError(this.m_XlsCrt.ErrorNo);
			return nRet;
		}
		/// <summary>
		/// 既存のエクセルファイルを読み込む
		/// </summary>
		/// <param name="strFileName">ブック名（フルパス）</param>
		/// <param name="pID">Excelletクリエータハンドル</param>
		/// <returns>0以上でブックハンドル（無効 なら－1）</returns>
		public int ReadBookEx(string strFileName,ref uint pID)
		{
			int		nRet;

			nRet = this.m_XlsCrt.ReadBookEx(strFileName,ref pID);
			SetError(this.m_XlsCrt.ErrorNo);
			return nRet;
		}
		/// <summary>
		/// 既存のエクセルファイルを読み込む
		/// </summary>
		/// <param name="strFileName">ブック名（フルパス）</param>
		/// <param name="pID">Excelletクリエータハンドル</param>
		/// <returns>0以上でブックハンドル（無効 なら－1）</returns>
		public int ReadBookEx(string strFileName,ref ulong pID)
		{
			int			nRet;
			uint		uTemp = 0;

			nRet =  this.m_XlsCrt.ReadBookEx(strFileName,ref uTemp);
			pID = uTemp;
			SetError(this.m_XlsCrt.ErrorNo);
			return nRet;
		}
		/// <summary>
		/// オーバーレイの為のファイルをオープンする
		/// </summary>
		/// <param name="strFileName">ブック名（フルパス）</param>
		/// <param name="strOverlay">オーバーレイに使うブック名（フルパス）</param>
		/// <param name="pID">Excelletクリエータハンドル</param>
		/// <returns>0以上でブックハンドル（無効 なら－1）</returns>
		public int OpenBookEx(string strFileName,string strOverlay,ref uint pID)
		{
			int		nRet;

			nRet = this.m_XlsCrt.OpenBookEx(strFileName,strOverlay,ref pID);
			SetError(this.m_XlsCrt.ErrorNo);
			return nRet;
		}
		/// <summary>
		/// オーバーレイの為のファイルをオープンする
		/// </summary>
		/// <param name="strFileName">ブック名（フルパス）</param>
		/// <param name="strOverlay">オーバーレイに使うブック名（フルパス）</param>
		/// <param name="pID">Excelletクリエータハンドル</param>
		/// <returns>0以上でブックハンドル（無効 なら－1）</returns>
		public int OpenBookEx(string strFileName,string strOverlay,ref ulong pID)
		{
			int		nRet;
			uint	uTemp = 0;

			nRet = this.m_XlsCrt.OpenBookEx(strFileName,strOverlay,ref uTemp);
			pID = uTemp;
			SetError(this.m_XlsCrt.ErrorNo);
			return nRet;
		}
		/// <summary>
		/// オーバーレイデータを作成する
		/// </summary>
		/// <param name="outputFileName">作成するオーバーレイデータのファイルパス</param>
		/// <param name="templateBinary">テンプレートのバイナリデータ</param>
		/// <param name="pID">Excelletクリエータハンドル</param>
		/// <returns></returns>
		public int OpenBookEx(string outputFileName, byte[] templateBinary, ref ulong pID) {
			return this.OpenBookEmbedEx(outputFileName, templateBinary, ref pID);
		}

		/// <summary>
		/// オーバーレイデータを作成する
		/// </summary>
		/// <param name="outputFileName">作成するオーバーレイデータのファイルパス</param>
		/// <param name="templateStream">テンプレートのストリーム</param>
		/// <param name="pID">Excelletクリエータハンドル</param>
		/// <returns></returns>
		public int OpenBookEx(string outputFileName, Stream templateStream, ref ulong pID) {
			return this.OpenBookEmbedEx(outputFileName, templateStream, ref pID);
		}

		/// <summary>
		/// メモリ上に作成したデータをもとにオーバーレイファイルを作成する。
		/// </summary>
		/// <param name="strFileName">ブック名（フルパス）</param>
		/// <param name="bytes">テンプレートが入っている配列</param>
		/// <param name="pID">Excelletクリエータハンドル</param>
		/// <returns></returns>
		public int OpenBookEmbedEx(string strFileName,byte[] bytes, ref uint pID)
		{
			int		nRet;

			nRet = this.m_XlsCrt.OpenBookEmbedEx(strFileName,bytes,ref pID);
			SetError(this.m_XlsCrt.ErrorNo);
			return nRet;
		}
		/// <summary>
		/// メモリ上に作成したデータをもとにオーバーレイファイルを作成する。
		/// </summary>
		/// <param name="strFileName">ブック名（フルパス）</param>
		/// <param name="bytes">テンプレートが入っている配列</param>
		/// <param name="pID">Excelletクリエータハンドル</param>
		/// <returns></returns>
		public int OpenBookEmbedEx(string strFileName,byte[] bytes, ref ulong pID)
		{
			int nRet;
			uint uTemp = 0;

			nRet = this.m_XlsCrt.OpenBookEmbedEx(strFileName,bytes,ref uTemp);
			pID = uTemp;
			SetError(this.m_XlsCrt.ErrorNo);
			return nRet;
		}

		/// <summary>
		/// ストリーム上 に作成したデータをもとにオーバーレイファイルを作成する。
		/// </summary>
		/// <param name="strFileName">ブック名　= テンポラリファイル名拡張子に使用</param>
		/// <param name="stream">テンプレートが入っているストリーム</param>
		/// <param name="pID">Excelletクリエータハンドル</param>
		/// <returns></returns>
		public int OpenBookEmbedEx(string strFileName,Stream stream, ref uint pID)
		{
			int		nRet;

			nRet = this.m_XlsCrt.OpenBookEmbedEx(strFileName,stream,ref pID);
			SetError(this.m_XlsCrt.ErrorNo);
			return nRet;
		}
		/// <summary>
		/// ストリーム上 に作成したデータをもとにオーバーレイファイルを作成する。
		/// </summary>
		/// <param name="strFileName">ブック名 = テンポラリファイル名拡張子に使用</param>
		/// <param name="stream">テンプレートが入っているストリーム</param>
		/// <param name="pID">Excelletクリエータハンドル</param>
		/// <returns></returns>
		public int OpenBookEmbedEx(string strFileName,Stream stream, ref ulong pID)
		{
			int		nRet;
			// This overload passes the caller's ID in. The other ulong overloads start from 0.
			uint	uTemp = (uint)pID;

			nRet = this.m_XlsCrt.OpenBookEmbedEx(strFileName,stream,ref uTemp);
			pID = uTemp;
			SetError(this.m_XlsCrt.ErrorNo);
			return nRet;
		}

		/// <summary>
		/// エクセルファイルを閉じる
		/// </summary>
		/// <param name="mode">False:来ファイルを保存し開いていたファイルを閉じる True:保存して閉じる</param>
		/// <param name="uiID">Excelletクリエータハンドル</param>
		public void CloseBookEx(bool mode,uint uiID){
			this.m_XlsCrt.SelectBook(uiID);
			this.m_XlsCrt.CloseBookEx(mode,uiID);
			SetError(this.m_XlsCrt.ErrorNo);
		}
		/// <summary>
		/// エクセルファイルを閉じる
		/// </summary>
		/// <param name="mode">False:来ファイルを保存し開いていたファイルを閉じる True:保存して閉じる</param>
		/// <param name="uiID">Excelletクリエータハンドル</param>
		public void CloseBookEx(bool mode,ulong uiID)
		{
			// Only the low 32 bits are used. Example: 0x1_0000_0005 selects book 5.
			uint uTemp = (uint)uiID;
			this.m_XlsCrt.SelectBook(uTemp);
			this.m_XlsCrt.CloseBookEx(mode,uTemp);
			SetError(this.m_XlsCrt.ErrorNo);
		}
		/// <summary>
		/// 新しいエクセルブックを作成する
		/// </summary>
		/// <param name="sheetmax">シート数</param>
		/// <param name="version">作成するバージョン</param>
		/// <param name="pID">Excelletクリエータハンドル</param>
		/// <returns>0以上でブックハンドル（無効 なら－1）</returns>
		public int CreateBookEx(int sheetmax,xlVersion version,ref uint pID){
			int		nRet;

			nRet = this.m_XlsCrt.CreateBookEx(sheetmax,version,ref pID);
			SetError(this.m_XlsCrt.ErrorNo);
			return nRet;
		}
		/// <summary>
		/// オーバーレイの為のファイルをオープンする
		/// </summary>
		/// <param name="strOverlay">オーバーレイに使うブック名（フルパス）</param>
		/// <param name="pID">Excelletクリエータハンドル</param>
		/// <returns>0以上でブックハンドル（無効 なら－1）</returns>
		public int OpenBookEx(string strOverlay,ref uint pID){
			int		nRet;

			nRet = this.m_XlsCrt.OpenBookEx(strOverlay,ref pID);
			SetError(this.m_XlsCrt.ErrorNo);
			return nRet;
		}
		/// <summary>
		/// オーバーレイの為のファイルをオープンする
		/// </summary>
		/// <param name="bytes">オーバーレイに使うテンプレートが入っている配列</param>
		/// <param name="pID">Excelletクリエータハンドル</param>
		/// <returns>0以上でブックハンドル（無効 なら－1）</returns>
		public int OpenBookEx(byte[] bytes,ref ulong pID){
			return this.OpenBookEmbedEx(bytes,ref pID);
		}
		/// <summary>
		/// オーバーレイの為のファイルをオープンする
		/// </summary>
		/// <param name="stream">オーバーレイに使うテンプレートが入っているストリーム</param>
		/// <param name="pID">Excelletクリエータハンドル</param>
		/// <returns>0以上でブックハンドル（無効 なら－1）</returns>
		public int OpenBookEx(Stream stream,ref ulong pID){
			return this.OpenBookEmbedEx(stream,ref pID);
		}
		/// <summary>
		/// テンプレートを参照してオーバーレイをオープン
		/// </summary>
		/// <param name="bytes">オーバーレイに使うテンプレートのバイナリデータ</param>
		/// <param name="pID">Excelletクリエータハンドル</param>
		/// <returns></returns>
		private int OpenBookEmbedEx(byte[] bytes,ref ulong pID){
			int		nRet;
			uint uTemp = 0;

			nRet = this.m_XlsCrt.OpenBookEmbedEx(bytes,ref uTemp);
			pID = uTemp;
			SetError(this.m_XlsCrt.ErrorNo);
			return nRet;
		}
		/// <summary>
		/// テンプレートを参照してオーバーレイをオープン
		/// </summary>
		/// <param name="bytes">オーバーレイに使うテンプレートのバイナリデータ</param>
		/// <param name="pID">Excelletクリエータハンドル</param>
		/// <returns></returns>
		public int OpenBookEmbedEx(byte[] bytes,ref uint pID){
			int		nRet;

			nRet = this.m_XlsCrt.OpenBookEmbedEx(bytes,ref pID);
			SetError(this.m_XlsCrt.ErrorNo);
			return nRet;
		}
		/// <summary>
		/// テンプレートを参照してオーバーレイをオープン
		/// </summary>
		/// <param name="stream">オーバーレイに使うテンプレートのストリーム</param>
		/// <param name="pID">Excelletクリエータハンドル</param>
		/// <returns></returns>
		private int OpenBookEmbedEx(Stream stream,ref ulong pID){
			int		nRet;
			uint uTemp = 0;

			nRet = this.m_XlsCrt.OpenBookEmbedEx(stream,ref uTemp);
			pID = uTemp;
			SetError(this.m_XlsCrt.ErrorNo);
			return nRet;
		}
		/// <summary>
		/// テンプレートを参照してオーバーレイをオープン
		/// </summary>
		/// <param name="stream">オーバーレイに使うテンプレートのストリーム</param>
		/// <param name="pID">Excelletクリエータハンドル</param>
		/// <returns></returns>
		public int OpenBookEmbedEx(Stream stream,ref uint pID){
			int		nRet;

			nRet = this.m_XlsCrt.OpenBookEmbedEx(stream,ref pID);
			SetError(this.m_XlsCrt.ErrorNo);
			return nRet;
		}
		/// <summary>
		/// エクセルファイルを閉じる
		/// </summary>
		/// <param name="mode">False:来ファイルを保存し開いていたファイルを閉じる True:保存して閉じる</param>
		/// <param name="uiID">Excelletクリエータハンドル</param>
		/// <param name="stream">アウトプットのストリーム</param>
		public void CloseBookEx(bool mode,ulong uiID,Stream stream){
			CloseBookEx(mode,(uint)uiID,stream);
		}
		/// <summary>
		/// エクセルファイルを閉じる
		/// </summary>
		/// <param name="mode">False:来ファイルを保存し開いていたファイルを閉じる True:保存して閉じる</param>
		/// <param name="uiID">Excelletクリエータハンドル</param>
		/// <param name="stream">アウトプットのストリーム</param>
		public void CloseBookEx(bool mode,uint uiID,Stream stream){
			this.m_XlsCrt.SelectBook(uiID);
			this.m_XlsCrt.CloseBookEx(mode,uiID,stream);
			SetError(this.m_XlsCrt.ErrorNo);
		}

		/// <summary>
		/// エクセルファイルを閉じる（PDF）
		/// </summary>
		/// <param name="mode">False:来ファイルを保存し開いていたファイルを閉じる True:PDF保存して閉じる</param>
		/// <param name="strPDFName">PDFファイル名（mode = False なら不要）</param>
		/// <param name="bDelete">True:作ったファイルを削除する false:削除しない（mold = True はない）</param>
		public void CloseBook(bool mode,string strPDFName,bool bDelete)
		{
			System.IO.FileStream fs = null;

			if (m_hBook < 0)
				return;

			// FileMode.Create replaces an existing PDF. A malformed path raises ArgumentException
			// and is reported as an invalid name; any other failure is reported as errSaveAbort.
			// Both return before the book is closed, and the book stays open for another close.
			try {
				if(mode == true)
					fs = new System.IO.FileStream(strPDFName,System.IO.FileMode.Create);
			}catch(ArgumentException) {
				SetError(xlErrorNo.errInvalidFileName);
				return;
			}catch{
				SetError(xlErrorNo.errSaveAbort);
				return;
			}
			m_hBook = -1;

			// When mode is false, fs stays null and only the workbook is closed.
			try {
				_CloseBook(mode,bDelete,0,false,fs);
			}catch{
				// The PDF file is closed before the failure goes on to the caller.
				if(fs != null)
					fs.Close();
				throw;
			}

			// A failure when flushing the PDF file overrides the close result with errSaveAbort.
			try {
				if(fs != null)
					fs.Close();
			}catch{
				SetError(xlErrorNo.errSaveAbort);
				return;
			}
		}

		/// <summary>
		/// エクセルファイルを閉じる（PDF）
		/// </summary>
		/// <param name="mode">False:来ファイルを保存し開いていたファイルを閉じる True:PDF保存して閉じる</param>
		/// <param name="strm">PDFストリーム（mode = False なら不要）</param>
		/// <param name="bDelete">True:作ったファイルを削除する false:削除しない（mold = True はない）</param>
		public void CloseBook(bool mode,Stream strm,bool bDelete){
			_CloseBook(mode,bDelete,0,false,strm);
		}
		/// <summary>
		/// エクセルファイルを閉じる（PDF）
		/// </summary>
		/// <param name="mode">False:来ファイルを保存し開いていたファイルを閉じる True:PDF保存して閉じる</param>
		/// <param name="uiID">Excelletクリエータハンドル</param>
		/// <param name="strPDFName">PDFファイル名（mode = False なら不要）</param>
		/// <param name="bDelete">True:作ったファイルを削除する false:削除しない（mold = True はない）</param>
		public void CloseBookEx(bool mode,uint uiID,string strPDFName,bool bDelete)
		{
			this.m_XlsCrt.SelectBook(uiID);
			// A negative open mode means nothing is open under this ID, so the method returns
			// without setting an error.
			if (this.m_XlsCrt.GetOpenMode() < 0)
				return;

			System.IO.FileStream fs = null;

			try {
				if(mode == true)
					fs = new System.IO.FileStream(strPDFName,System.IO.FileMode.Create);
			}catch(ArgumentException){
				SetError(xlErrorNo.errInvalidFileName);
				return;
			}catch{
				SetError(xlErrorNo.errSaveAbort);
				return;
			}

			try {
				_CloseBook(mode,bDelete,uiID,true,fs);
			}catch{
				if(fs != null)
					fs.Close();
				throw;
			}

			try {
				if(fs != null)
					fs.Close();
			}catch{
				SetError(xlErrorNo.errSaveAbort);
				return;
			}
		}
		/// <summary>
		/// エクセルファイルを閉じる（PDF）
		/// </summary>
		/// <param name="mode">False:来ファイルを保存し開いていたファイルを閉じる True:PDF保存して閉じる</param>
		/// <param name="uiID">Excelletクリエータハンドル</param>
		/// <param name="strPDFName">PDFファイル名（mode = False なら不要）</param>
		/// <param name="bDelete">True:作ったファイルを削除する false:削除しない（mold = True はない）</param>
		public void CloseBookEx(bool mode,ulong uiID,string strPDFName,bool bDelete)
		{
			uint uTemp = (uint)uiID;
			this.m_XlsCrt.SelectBook(uTemp);

			if (this.m_XlsCrt.GetOpenMode() < 0)
				return;

			System.IO.FileStream fs = null;

			try {
				if(mode == true)
					fs = new System.IO.FileStream(strPDFName,System.IO.FileMode.Create);
			}catch(ArgumentException){
				SetError(xlErrorNo.errInvalidFileName);
				return;
			}catch{
				SetError(xlErrorNo.errSaveAbort);
				return;
			}

			try {
				_CloseBook(mode,bDelete,uTemp,true,fs);
			}catch{
				if(fs != null)
					fs.Close();
				throw;
			}

			try {
				if(fs != null)
					fs.Close();
			}catch{
				SetError(xlErrorNo.errSaveAbort);
				return;
			}
		}
		/// <summary>
		/// エクセルファイルを閉じる（PDF）
		/// </summary>
		/// <param name="mode">False:来ファイルを保存し開いていたファイルを閉じる True:PDF保存して閉じる</param>
		/// <param name="uiID">Excelletクリエータハンドル</param>
		/// <param name="strm">PDFストリーム（mode = False なら不要）</param>
		/// <param name="bDelete">True:作ったファイルを削除する false:削除しない（mold = True はない）</param>
		public void CloseBookEx(bool mode,uint uiID,Stream strm,bool bDelete)
		{
			this.m_XlsCrt.SelectBook(uiID);

			if (this.m_XlsCrt.GetOpenMode() < 0)
				return;

			_CloseBook(mode,bDelete,uiID,true,strm);
		}
		/// <summary>
		/// エクセルファイルを閉じる（PDF）
		/// </summary>
		/// <param name="mode">False:来ファイルを保存し開いていたファイルを閉じる True:PDF保存して閉じる</param>
		/// <param name="uiID">Excelletクリエータハンドル</param>
		/// <param name="strm">PDFストリーム（mode = False なら不要）</param>
		/// <param name="bDelete">True:作ったファイルを削除する false:削除しない（mold = True はない）</param>
		public void CloseBookEx(bool mode,ulong uiID,Stream strm,bool bDelete)
		{
			uint uTemp = (uint)uiID;

			this.m_XlsCrt.SelectBook(uTemp);

			if (this.m_XlsCrt.GetOpenMode() < 0)
				return;

			_CloseBook(mode,bDelete,uTemp,true,strm);
		}
		/// <summary>
		/// エクセルファイルを閉じる（ストリーム・PDF）
		/// </summary>
		/// <param name="mode">False:来ファイルを保存し開いていたファイルを閉じる True:ストリームに保存して閉じる</param>
		/// <param name="ExcelStream">Exceletファイルのストリーム</param>
		/// <param name="strPDFName">PDFファイル名（mode = False なら不要）</param>
		public void CloseBook(bool mode,Stream ExcelStream,string strPDFName)
		{
			System.IO.FileStream fs = null;

			if (m_hBook < 0)
				return;

			try {
				// This overload always creates the PDF file, even when mode is false.
				fs = new System.IO.FileStream(strPDFName,System.IO.FileMode.Create);
			}catch(ArgumentException) {
				SetError(xlErrorNo.errInvalidFileName);
				return;
			}catch{
				SetError(xlErrorNo.errSaveAbort);
				return;
			}
			m_hBook = -1;

			try {
				_CloseBook(mode,0,false,ExcelStream,fs);
			}catch{
				fs.Close();
				throw;
			}

			try {
				fs.Close();
			}catch{
				SetError(xlErrorNo.errSaveAbort);
				return;
			}
		}
		/// <summary>
		/// エクセルファイルを閉じる（ストリーム・PDF）
		/// </summary>
		/// <param name="mode">False:来ファイルを保存し開いていたファイルを閉じる True:PDF保存して閉じる</param>
		/// <param name="ExcelStream">Exceletファイルのストリーム</param>
		/// <param name="PDFStream">PDFファイルのストリーム</param>
		public void CloseBook(bool mode,Stream ExcelStream,Stream PDFStream){
			_CloseBook(mode,0,false,ExcelStream,PDFStream);
		}
		/// <summary>
		/// エクセルファイルを閉じる（ストリーム・PDF）
		/// </summary>
		/// <param name="mode">False:来ファイルを保存し開いていたファイルを閉じる True:ストリームに保存して閉じる</param>
		/// <param name="uiID">Excelletクリエータハンドル</param>
		/// <param name="ExcelStream">Exceletファイルのストリーム</param>
		/// <param name="strPDFName">PDFファイル名（mode = False なら不要）</param>
		public void CloseBookEx(bool mode,ulong uiID,Stream ExcelStream,string strPDFName)
		{
			CloseBookEx(mode,(uint)uiID,ExcelStream,strPDFName);
		}
		public void CloseBookEx(bool mode,uint uiID,Stream ExcelStream,string strPDFName)
		{
			System.IO.FileStream fs = null;

			this.m_XlsCrt.SelectBook(uiID);

			if (this.m_XlsCrt.GetOpenMode() < 0)
				return;

			try {
				fs = new System.IO.FileStream(strPDFName,System.IO.FileMode.Create);
			}catch(ArgumentException){
				SetError(xlErrorNo.errInvalidFileName);
				return;
			}catch{
				SetError(xlErrorNo.errSaveAbort);
				return;
			}

			try {
				_CloseBook(mode,uiID,true,ExcelStream,fs);
			}catch{
				fs.Close();
				throw;
			}

			try {
				fs.Close();
			}catch{
				SetError(xlErrorNo.errSaveAbort);
				return;
			}
		}
		/// <summary>
		/// エクセルファイルを閉じる（ストリーム・PDF）
		/// </summary>
		/// <param name="mode">False:来ファイルを保存し開いていたファイルを閉じる True:PDF保存して閉じる</param>
		/// <param name="ExcelStream">Exceletファイルのストリーム</param>
		/// <param name="PDFStream">PDFファイルのストリーム</param>
		public void CloseBookEx(bool mode,ulong uiID,Stream ExcelStream,Stream PDFStream)
		{
			CloseBookEx(mode,(uint)uiID,ExcelStream,PDFStream);
		}

		public void CloseBookEx(bool mode,uint uiID,Stream ExcelStream,Stream PDFStream)
		{
			this.m_XlsCrt.SelectBook(uiID);

			if (this.m_XlsCrt.GetOpenMode() < 0)
				return;

			_CloseBook(mode,uiID,true,ExcelStream,PDFStream);
		}

		/// <summary>
		/// 操作対象のエクセルハンドルの切り替え
		/// </summary>
		/// <param name="uiID">Excelletクリエータハンドル</param>
		public void SelectBook(uint uiID){
			this.m_XlsCrt.SelectBook(uiID);
		}
		/// <summary>
		/// 操作対象のエクセルハンドルの切り替え
		/// </summary>
		/// <param name="uiID">Excelletクリエータハンドル</param>
		public void SelectBook(ulong uiID){
			// The ulong overload truncates to uint the same way.
			this.m_XlsCrt.SelectBook((uint)uiID);
		}

		/// <summary>
		/// 現在開いているエクセルのシートを追加する
		/// </summary>
		/// <param name="count">追加するシートの数</param>
		public void AddSheet(int count)
		{
			this.m_XlsCrt.AddSheet(count);
			SetError(this.m_XlsCrt.ErrorNo);
		}
		/// <summary>
		/// 現在開いているエクセルのシートを削除する
		/// </summary>
		/// <param name="sheetno">削除するシート番号</param>
		/// <param name="count">削除するシートの数</param>
		public void DelSheet(int sheetno,int count)
		{
			this.m_XlsCrt.DelSheet(sheetno,count);
			SetError(this.m_XlsCrt.ErrorNo);
		}
		/// <summary>
		/// 現在開いているエクセルのシートをコピーする
		/// </summary>
		/// <param name="sheetno">コピー元のシート番号</param>
		/// <param name="insertpos">挿入位置</param>
		/// <param name="sheetname">コピーしたシートに付けるシート名</param>
		public void CopySheet(int sheetno,int insertpos,string sheetname)
		{
			m_XlsCrt.CopySheet(sheetno,insertpos,sheetname);
			SetError(this.m_XlsCrt.ErrorNo);
		}

		/// <summary>
		/// 印刷時の余白を指定する
		/// </summary>
		/// <param name="left">左余白</param>
		/// <param name="right">右余白</param>
		/// <param name="top">上余白</param>
		/// <param name="bottom">下余白</param>
		/// <param name="header">ヘッダー位置</param>
		/// <param name="footer">フッター位置</param>
		public void Margin(int left,int right,int top,int bottom,int header,int footer)
		{
			this.m_XlsCrt.SetMargin2(left,right,top,bottom,header,footer);
			SetError(this.m_XlsCrt.ErrorNo);
		}
		/// <summary>
		/// 印刷時のヘッダーを指定する
		/// </summary>
		/// <param name="left">左揃え</param>
		/// <param name="center">中央揃え</param>
		/// <param name="right">右揃え</param>
		public void Header(string left,string center,string right)
		{
			// CRLF pairs become LF so each line break counts once. A lone CR is passed through
			// unchanged.
			this.m_XlsCrt.Header(left.Replace("\r\n", "\n"),center.Replace("\r\n", "\n"),right.Replace("\r\n", "\n"));
			SetError(this.m_XlsCrt.ErrorNo);
		}
		/// <summary>
		/// 印刷時のフッターを指定する
		/// </summary>
		/// <param name="left">左揃え</param>
		/// <param name="center">中央揃え</param>
		/// <param name="right">右揃え</param>
		public void Footer(string left,string center,string right){
			this.m_XlsCrt.Footer(left.Replace("\r\n", "\n"),center.Replace("\r\n", "\n"),right.Replace("\r\n", "\n"));
			SetError(this.m_XlsCrt.ErrorNo);
		}

		/// <summary>
		/// 行を削除する
		/// </summary>
		/// <param name="sy">指定行</param>
		/// <param name="count">行数</param>
		public void RowDelete(int sy,int count)
		{
			this.m_XlsCrt.RowDelete(sy,count);
			SetError(this.m_XlsCrt.ErrorNo);
		}
		/// <summary>
		/// 行をクリアする
		/// </summary>
		/// <param name="sy">指定行</param>
		/// <param name="count">行数</param>
		public void RowClear(int sy,int count)
		{
			this.m_XlsCrt.RowClear(sy,count);
			SetError(this.m_XlsCrt.ErrorNo);
		}
		/// <summary>
		/// 行を挿入する
		/// </summary>
		/// <param name="sy">指定行</param>
		/// <param name="count">行数</param>
		public void RowInsert(int sy,int count)
		{
			this.m_XlsCrt.RowInsert(sy,count);
			SetError(this.m_XlsCrt.ErrorNo);
		}
		/// <summary>
		/// 行全体をコピーする
		/// </summary>
		/// <param name="sy">元行</param>
		/// <param name="dy">コピー先行</param>
		public void RowCopy(int sy,int dy)
		{
			this.m_XlsCrt.RowCopy(sy,dy);
			SetError(this.m_XlsCrt.ErrorNo);
		}
		/// <summary>
		/// コピーした行の貼り付け
		/// </summary>
		/// <param name="dy">貼り付け先行</param>
		public void RowPaste(int dy)
		{
			this.m_XlsCrt.RowPaste(dy);
			SetError(this.m_XlsCrt.ErrorNo);
		}


		/// <summary>
		/// 列を削除する
		/// </summary>
		/// <param name="sx">指定列</param>
		/// <param name="count">列数</param>
		public void ColumnDelete(int sx,int count)
		{
			this.m_XlsCrt.ColumnDelete(sx,count);
			SetError(this.m_XlsCrt.ErrorNo);
		}
		/// <summary>
		/// 列をクリアする
		/// </summary>
		/// <param name="sx">指定列</param>
		/// <param name="count">列数</param>
		public void ColumnClear(int sx,int count)
		{
			this.m_XlsCrt.ColumnClear(sx,count);
			SetError(this.m_XlsCrt.ErrorNo);
		}
		/// <summary>
		/// 列を挿入する
		/// </summary>
		/// <param name="sx">指定列</param>
		/// <param name="count">列数</param>
		public void ColumnInsert(int sx,int count)
		{
			this.m_XlsCrt.ColumnInsert(sx,count);
			SetError(this.m_XlsCrt.ErrorNo);
		}
		/// <summary>
		/// 列全体をコピーする
		/// </summary>
		/// <param name="sx">元列</param>
		/// <param name="dx">コピー先列</param>
		public void ColumnCopy(int sx,int dx)
		{
			this.m_XlsCrt.ColumnCopy(sx,dx);
			SetError(this.m_XlsCrt.ErrorNo);
		}
		/// <summary>
		/// コピーした列の貼り付け
		/// </summary>
		/// <param name="dx">貼り付け先列</param>
		public void ColumnPaste(int dx)
		{
			this.m_XlsCrt.ColumnPaste(dx);
			SetError(this.m_XlsCrt.ErrorNo);
		}

		/// <summary>
		/// 印刷範囲に変数が含まれるか調べる
		/// </summary>
		/// <param name="strVarName">変数名</param>
		public bool VarCheck(string strVarName)
		{
			return(this.m_XlsCrt.VarCheck(strVarName));
		}

		/// <summary>
		/// 用紙サイズを設定する
		/// </summary>
		/// <param name="nOrientation">印刷方向</param>
		/// <param name="nScale">拡大縮小率(10～400)</param>
		/// <param name="nPaperSize">用紙サイズ</param>
		public void Size(xlOrientation nOrientation,int nScale,PaperKind nPaperSize)
		{
			// -2 is passed for any setting this overload does not supply.
			this.m_XlsCrt.SetPageMode2((int)nOrientation,nScale,(int)nPaperSize,-2);
			SetError(this.m_XlsCrt.ErrorNo);
		}
		/// <summary>
		/// 用紙サイズを設定する
		/// </summary>
		/// <param name="nPaperSize">用紙サイズ</param>
		public void Size(PaperKind nPaperSize)
		{
			this.m_XlsCrt.SetPageMode2(-2,-2,(int)nPaperSize,-2);
			SetError(this.m_XlsCrt.ErrorNo);
		}
		/// <summary>
		/// 用紙サイズを設定する
		/// </summary>
		/// <param name="nOrientation">印刷方向</param>
		/// <param name="nPaperSize">用紙サイズ</param>
		public void Size(xlOrientation nOrientation,PaperKind nPaperSize)
		{
			this.m_XlsCrt.SetPageMode2((int)nOrientation,-2,(int)nPaperSize,-2);
			SetError(this.m_XlsCrt.ErrorNo);
		}
		/// <summary>
		/// 用紙サイズを設定する
		/// </summary>
		/// <param name="nScale">拡大縮小率(10～400)</param>
		/// <param name="nPaperSize">用紙サイズ</param>
		public void Size(int nScale,PaperKind nPaperSize)
		{
			this.m_XlsCrt.SetPageMode2(-2,nScale,(int)nPaperSize,-2);
			SetError(this.m_XlsCrt.ErrorNo);
		}

		/// <summary>
		/// 用紙サイズを設定する（用紙名指定）
		/// </summary>
		/// <param name="Width">横サイズ（mm:ミリ単位）</param>
		/// <param name="Height">縦サイズ（mm:ミリ単位）</param>
		/// <param name="strPaperName">用紙名</param>
		public void SizeFree(double Width	,double Height	,string strPaperName)
		{
			// The native call takes height before width, and it also uses the printer chosen in
			// the view.
			this.m_XlsCrt.SetPaperSize(Height,Width,strPaperName,m_XlsView.GetSelectedPrinter());
			SetError(this.m_XlsCrt.ErrorNo);
		}

		/// <summary>
		/// Excelファイル内の全改ページを解除する
		/// </summary>
		public void ResetAllPageBreaks()
		{
			this.m_XlsCrt.ResetAllPageBreaks();
			SetError(this.m_XlsCrt.ErrorNo);
		}

		/// <summary>
		/// キーワードをエクセルファイルにセットする
		/// </summary>
		public string KeyWord
		{
			set
			{
				this.m_XlsCrt.KeyWord = value;
			}
		}
		/// <summary>
		/// C#サンプルの中で使用しています。
		/// ユーザ プログラムで使用する必要はありません。
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public System.Globalization.CultureInfo ResourceCulture
		{
			set {JalvoRia.ExcelCreator.Resource.Culture = value;}
		}
		/// <summary>
		/// エクセル属性のパスワードをセットする
		/// </summary>
		public string	Password
		{
			set
			{
				this.m_XlsCrt.Password = value;
			}
		}

		/// <summary>
		/// テンポラリファイルで使用するフォルダのパス
		/// 通常は、環境変数TEMPが指定されているフォルダを使用
		/// </summary>
		[Browsable(false)]
		public string	TempPath
		{
			get{return m_strTempPath;}
			set
			{
				// The path is kept locally for the getter and passed to the native layer.
				this.m_XlsCrt.TempPath = this.m_strTempPath = value;
			}
		}
		/// <summary>
		/// スケールモードを設定する
		/// </summary>
		[Browsable(false)]
		public ScaleMode ScaleMode
		{
			get{return m_scaleMode;}
			set{m_scaleMode = value;}
		}

		/// <summary>
		/// ログファイルのパスを設定する
		/// C#サンプルの中で使用しています。
		/// ユーザ プログラムで使用する必要はありません。
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string LogFilePath{set{m_XlsCrt.LogFilePath = m_strLogFilePath = value;}}

		/// <summary>
		/// アクティブシートを定義する(0 ～ シート数-1）
		/// </summary>
		[Browsable(false)]
		public	int SheetNo
		{
			set
			{
				this.m_XlsCrt.SheetNo = value;
				SetError(this.m_XlsCrt.ErrorNo);
			}
		}

		/// <summary>
		/// シート名で参照及びモディファイ
		/// </summary>
		[Browsable(false)]
		public	string	RefSheet
		{
			set
			{
				this.m_XlsCrt.RefSheet = value;
				SetError(this.m_XlsCrt.ErrorNo);
			}
		}
		/// <summary>
		/// シート名を返す
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		public	string	SheetName
		{
			set
			{
				this.m_XlsCrt.SheetName = value;
				SetError(this.m_XlsCrt.ErrorNo);
			}
			get
			{
				return (string)this.m_XlsCrt.SheetName.Clone();
			}
		}

		/// <summary>
		/// シート個数を返す
		/// </summary>
		[Browsable(false)]
		public	int SheetCount{get{return this.m_XlsCrt.SheetCount;}}

		/// <summary>
		/// アクティブなシートを参照する
		/// </summary>
		[ReadOnly(true)]
		[Browsable(false)]
		public int ActiveSheet
		{
			set{
				// In the designer there is no native instance, so setting ActiveSheet is ignored.
				if(!this.DesignMode){
					this.m_XlsCrt.ActiveSheet = value;
					SetError(this.m_XlsCrt.ErrorNo);
				}
			}
			get{return(this.m_XlsCrt.ActiveSheet);}
		}
		/// <summary>
		/// シートタグを参照する
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		public bool TabSelected
		{
			set
			{
				this.m_XlsCrt.TabSelected = value;
				SetError(this.m_XlsCrt.ErrorNo);
			}
			get
			{
				return(this.m_XlsCrt.TabSelected);
			}
		}

		/// <summary>
		/// シートが非表示か
		/// </summary>
		[Browsable(false)]
		public bool IsHiddenSheet{get{return(this.m_XlsCrt.IsHiddenSheet);}}

		/// <summary>
		/// C#サンプルの中で使用しています。
		/// ユーザ プログラムで使用する必要はありません。
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IgnoreChangeNameAddress
		{set{m_XlsCrt.IgnoreChangeNameAddress = value;}}

		/// <summary>
		/// 標準フォント名を設定する
		/// </summary>
		[Browsable(false)]
		public string DefFontName{
			set{
				this.m_XlsCrt.DefFontName = value;
				SetError(this.m_XlsCrt.ErrorNo);
			}
		}

		/// <summary>
		/// 標準フォントの大きさを設定する
		/// </summary>
		[Browsable(false)]
		public double DefFontPoint{
			set{
				this.m_XlsCrt.DefFontPoint = value;
				SetError(this.m_XlsCrt.ErrorNo);
			}
		}
		/// <summary>
		/// グリッドをプリントするか。
		/// </summary>
		[Browsable(false)]
		public bool ModeGrid
		{
			set
			{
				this.m_XlsCrt.ModeGrid = value;
				SetError(this.m_XlsCrt.ErrorNo);
			}
		}
		/// <summary>
		/// ズーム倍率を設定する
		/// </summary>
		[Browsable(false)]
		public int Zoom
		{
			set
			{
				this.m_XlsCrt.Zoom = value;
				SetError(this.m_XlsCrt.ErrorNo);
			}
		}
		/// <summary>
		/// シートがロックされているか
		/// </summary>
		[Browsable(false)]
		public bool ProtectedSheet
		{
			get
			{
				return(this.m_XlsCrt.ProtectedSheet);
			}
		}

		/// <summary>
		/// シートのロック状態をみる
		/// </summary>
		[Browsable(false)]
		public bool IsProtectedSheet
		{
			get
			{
				return(this.m_XlsCrt.IsProtectedSheet);
			}
		}

		/// <summary>
		/// 定義されている名前（空データは含まない）
		/// </summary>
		[Browsable(false)]
		public string[]	RangeNames
		{
			get
			{
				// The native list can hold null or empty slots, which are filtered out here.
				System.Array strResult = m_XlsCrt.RangeNames();
				string[] strRtn = null;

				if (strResult != null)
				{

					//名前が含まれないセルを除去
					int nCount = 0;
					// The first pass only counts, so the result array has the exact size. The
					// second pass fills it in the same order.
					for (int i = 0; i < strResult.Length ; i++)
					{
						if (strResult.GetValue(i) != null)
						{
							if (strResult.GetValue(i).ToString() != "")
							{
								nCount++;
							}
						}
					}
					// When there are no names, the result is null rather than an empty array.
					if (nCount > 0)
					{
						strRtn = new string[nCount];
						nCount = 0;
						for (int i = 0; i < strResult.Length ; i++)
						{
							if (strResult.GetValue(i) != null)
							{
								if (strResult.GetValue(i).ToString() != "")
								{
									strRtn[nCount] = strResult.GetValue(i).ToString();
									nCount++;
								}
							}
						}
					}
				}
				else
				{
					strRtn = null;
				}

				return(strRtn);
			}
		}

		/// <summary>
		/// シート名
		/// </summary>
		/// <param name="sheetno">シート番号</param>
		public	string SheetName2(int sheetno)
		{
			return (string)this.m_XlsCrt.SheetName2(sheetno).Clone();
		}

		/// <summary>
		/// シート番号
		/// </summary>
		/// <param name="sheetname">シート名</param>
		public	int SheetNo2(string sheetname)
		{
			return(this.m_XlsCrt.SheetNo2(sheetname));
		}

		/// <summary>
		/// 最大データサイズを取得する
		/// </summary>
		/// <param name="pt">左上アドレス</param>
		public Size MaxData(xlPoint pt)
		{
			return(m_XlsCrt.MaxData(pt));
		}

		/// <summary>
		/// 最大データエリアを取得する
		/// </summary>
		/// <param name="pt">左上アドレス</param>
		public Size MaxArea(xlPoint pt)
		{
			return(m_XlsCrt.MaxArea(pt));
		}
		/// <summary>
		/// 印刷時の中央配置を設定する
		/// </summary>
		public xlPageCenter Center
		{
			set
			{
				this.m_XlsCrt.SetPrintCenter((int)value);
				SetError(this.m_XlsCrt.ErrorNo);
			}
		}
		/// <summary>
		/// 印刷時のページの方向を指定する
		/// </summary>
		public xlPageOrder PageOrder
		{
			set
			{
				this.m_XlsCrt.SetSheetMode(true,true,true,true,-2,(int)value);
				SetError(this.m_XlsCrt.ErrorNo);
			}
		}
		/// <summary>
		/// 変数挿入モードを設定する
		/// </summary>
		public xlVarInsertMode VarInsertMode{set{m_XlsCrt.VarInsertMode = value;}}

		/// <summary>
		/// レガシーのように描画するかどうか。
		/// C#サンプルの中で使用しています。
		/// ユーザ プログラムで使用する必要はありません。
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public LegacyDraw LegacyDraw
		{set{m_XlsView.viewLegacyDraw = value;}}


		/// <summary>
		/// 印刷範囲を指定する。
		/// </summary>
		/// <param name="sx">印刷範囲の左のセル(0～255）</param>
		/// <param name="sy">印刷範囲の上のセル(0～16383）</param>
		/// <param name="ex">印刷範囲の右のセル(sx～255）</param>
		/// <param name="ey">印刷範囲の下のセル(sy～16383）</param>
		public void PrintArea(int sx,int sy,int ex,int ey)
		{
			this.m_XlsCrt.PrintArea(sx,sy,ex,ey);
			SetError(this.m_XlsCrt.ErrorNo);
		}

		/// <summary>
		/// 変数の位置を取得する
		/// </summary>
		/// <param name="strVarName">変数名</param>
		/// <param name="nIndex">変数の配置番号（0オリジン）</param>
		/// <returns>Size型(X=左は0オリジン,Y=上は0オリジン）</returns>
		public Size GetVarNamePos(string strVarName,int nIndex){
			Size size = this.m_XlsCrt.VarNamePos(strVarName,nIndex);
			SetError(this.m_XlsCrt.ErrorNo);
			return size;
		}

		/// <summary>
		/// 名前定義セルの位置を取得する
		/// </summary>
		/// <param name="strCellName">定義セル名</param>
		public Size GetNamePos(string strCellName){
			Size size = this.m_XlsCrt.NamePos(strCellName);
			SetError(this.m_XlsCrt.ErrorNo);
			return size;
		}

		/// <summary>
		/// 名前定義セルの位置を取得する
		/// </summary>
		/// <param name="name">定義セル名</param>
		public CellPositionCollection GetRangeAddress(string name)
		{
			System.Array array = m_XlsCrt.NameRangePos(name);

			if (array != null)
			{
				CellPositionCollection cellPositions = new CellPositionCollection(name);
				CellPosition cellPosition;

				foreach (Rectangle rect in array)
				{
					// The native call packs each area as corners (X=start column, Y=start row,
					// Width=end column, Height=end row), not as a size. An end column of 255 marks
					// a whole-row reference, so both column ends become -1. An end row of -1, when
					// the end column is not -1, marks a whole-column reference, so the start row
					// becomes -1 as well. Example: (0,3,255,3) becomes (-1,3,-1,3) for row 3, and
					// (2,0,2,-1) becomes (2,-1,2,-1) for column C.
					cellPosition = new CellPosition(
														(rect.Width == 255) ? -1 : rect.X,
														(rect.Height == -1 && rect.Width != -1) ? -1 : rect.Y,
														(rect.Width == 255) ? -1 : rect.Width,
														rect.Height
													);
					cellPositions.Add(cellPosition);
				}
				SetError(this.m_XlsCrt.ErrorNo);

				return cellPositions;
			}
			else
			{
				SetError(this.m_XlsCrt.ErrorNo);
				return null;
			}
		}

		/// <summary>
		/// 名前定義に使用されているセルの移動
		/// </summary>
		/// <param name="name">名前定義</param>
		/// <param name="cellPosition">起点セル位置</param>
		/// <param name="modifyX">X方向へ移動するセル数（-128～128）</param>
		/// <param name="modifyY">Y方向へ移動するセル数（-128～128）</param>
		public void ModifyRange(string name, CellPosition cellPosition, int modifyX, int modifyY)
		{
			Rectangle rtBefore;
			Rectangle rtModify;
			try
			{
				if (cellPosition != null && cellPosition.CellAddress != "")
				{
					int sx, sy, ex, ey;
					sx = cellPosition.StartX;
					sy = cellPosition.StartY;
					ex = cellPosition.EndX;
					ey = cellPosition.EndY;
					// This undoes the -1 form that GetRangeAddress hands out, giving the native
					// layer the shape it reports. A whole column goes back to rows 0..-1, and a
					// whole row goes back to columns 0..255.
					if (cellPosition.StartY == -1 && cellPosition.EndY == -1)
					{
						//列全体を参照
						sy = 0;
						ey = -1;
					}
					else if (cellPosition.StartX == -1 && cellPosition.EndX == -1)
					{
						//行全体を参照
						sx = 0;
						ex = 255;
					}
					// The Rectangle is used as corners (sx, sy, ex, ey), not as position and size,
					// so the Width and Height here are end cells.
					rtBefore = new Rectangle(sx,sy,ex,ey);
					// Only the end corner moves; the start cell stays fixed. Example: columns 2..4
					// with modifyX = 1 become 2..5.
					rtModify = new Rectangle(rtBefore.X, rtBefore.Y, rtBefore.Width + modifyX, rtBefore.Height + modifyY);

				}
				else
				{
					SetError(xlErrorNo.errLocate);
					return;
				}
			}
			catch
			{
				SetError(xlErrorNo.errLocate);
				return;
			}
			

			// If the moved end still lies at or past the start (or the end row is -1 for a whole
			// column), the range is reshaped. Otherwise the area has shrunk to nothing and is
			// removed from the name. Example: columns 2..4 with modifyX = -3 give an end column of
			// 1, which is less than 2, so the area is deleted.
			if (rtModify.X <= rtModify.Width && (rtModify.Y <= rtModify.Height || rtModify.Height == -1)) 
			{
				m_XlsCrt.ModifyRange(name, rtBefore,rtModify);
			}
			else
			{
				m_XlsCrt.DeleteRange(name, rtBefore);
			}
			SetError(this.m_XlsCrt.ErrorNo);
		}

		/// <summary>
		/// 名前定義に使用されているセルに追加で定義する
		/// </summary>
		/// <param name="name">名前定義</param>
		/// <param name="cellPosition">起点セル位置</param>
		public void AppendRange(string name, CellPosition cellPosition)
		{
			Rectangle rtBefore;
			try
			{
				if (cellPosition != null && cellPosition.CellAddress != "")
				{
					int sx, sy, ex, ey;
					sx = cellPosition.StartX;
					sy = cellPosition.StartY;
					ex = cellPosition.EndX;
					ey = cellPosition.EndY;
					// This is the same whole-column and whole-row conversion as in ModifyRange, so
					// appended areas use the native form.
					if (cellPosition.StartY == -1 && cellPosition.EndY == -1) 
					{
						//列全体を追加で参照
						sy = 0;
						ey = -1;
					}
					else if (cellPosition.StartX == -1 && cellPosition.EndX == -1) 
					{
						//行全体を参照
						sx = 0;
						ex = 255;
					}

					rtBefore = new Rectangle(sx,sy,ex,ey);
				}
				else
				{
					SetError(xlErrorNo.errLocate);
					return;
				}
			}
			catch
			{
				SetError(xlErrorNo.errLocate);
				return;
			}

			m_XlsCrt.AppendRange(name, rtBefore);
			SetError(this.m_XlsCrt.ErrorNo);
		}

		/// <summary>
		/// 名前定義に使用されているセルの削除
		/// </summary>
		/// <param name="name">名前定義</param>
		/// <param name="cellPosition">削除する起点セル位置</param>
		public void DeleteRange(string name, CellPosition cellPosition)
		{
			Rectangle rtBefore;
			try
			{
				if (cellPosition != null && cellPosition.CellAddress != "")
				{
					int sx, sy, ex, ey;
					sx = cellPosition.StartX;
					sy = cellPosition.StartY;
					ex = cellPosition.EndX;
					ey = cellPosition.EndY;
					// This is the same conversion again, so the area to delete matches the stored
					// form exactly.
					if (cellPosition.StartY == -1 && cellPosition.EndY == -1) 
					{
						//列全体を削除
						sy = 0;
						ey = -1;
					}
					else if (cellPosition.StartX == -1 && cellPosition.EndX == -1) 
					{
						//行全体を削除
						sx = 0;
						ex = 255;
					}
					rtBefore = new Rectangle(sx,sy,ex,ey);
				}
				else
				{
					SetError(xlErrorNo.errLocate);
					return;
				}
			}
			catch
			{
				SetError(xlErrorNo.errLocate);
				return;
			}

			m_XlsCrt.DeleteRange(name, rtBefore);
			SetError(this.m_XlsCrt.ErrorNo);
		}

		/// <summary>
		/// 名前定義を削除する
		/// </summary>
		/// <param name="name">名前定義</param>
		public void DeleteName(string name)
		{
			m_XlsCrt.DeleteName(name,-2);
			SetError(this.m_XlsCrt.ErrorNo);
		}
		/// <summary>
		/// 名前定義を削除する
		/// </summary>
		/// <param name="name">名前定義</param>
		/// <param name="index">削除するindex</param>
		public void DeleteName(string name, int index)
		{
			m_XlsCrt.DeleteName(name,index);
			SetError(this.m_XlsCrt.ErrorNo);
		}
		/// <summary>
		/// セル結合されている場所とサイズを取得する
		/// </summary>
		public CellPositionCollection GetMergeCells() {
			int nCellCnt;
			Rectangle[] rectCells;
			CellPositionCollection Cells;
			CellPosition Cell;

			// With no merged cells, the method returns null before SetError, so ErrorNo keeps its
			// previous value.
			nCellCnt = m_XlsCrt.GetfMCellCnt();
			if(nCellCnt == 0) 
				return null;
			
			// The array is allocated by the caller and filled by the native call, one corner
			// Rectangle per merged area.
			rectCells = new Rectangle[nCellCnt];
			m_XlsCrt.GetfMCellScope(rectCells, nCellCnt);

			Cells = new CellPositionCollection();
			foreach(Rectangle rect in rectCells)
			{
				Cell = new CellPosition(rect.X, rect.Y, rect.Width, rect.Height);
				Cells.Add(Cell);
			}

			SetError(this.m_XlsCrt.ErrorNo);
			return Cells;
		}

		/// <summary>
		/// シート内に存在する変数名の配置位置を取得する
		/// </summary>
		public CellPositionCollection GetVarNames {
			get {
				System.Array array = this.m_XlsCrt.GetVarNames();
				CellPositionCollection 	cellPositions;
				CellPosition 			cellPosition;
				int 					length;

				// An empty native array gives an empty collection. A null array gives null.
				if(array != null) {
					cellPositions = new CellPositionCollection();
					length = array.Length;
					if(length != 0) {
						for(int i = 0; i < length; ++i) {
							XlsCrtR.CellPositions temp = (XlsCrtR.CellPositions)array.GetValue(i);
							cellPosition = new CellPosition(temp.name, temp.sx, temp.sy, temp.ex, temp.ey);
							cellPositions.Add(cellPosition);
						}
					}
				}
				else {
					cellPositions = null;
				}
				SetError(this.m_XlsCrt.ErrorNo);

				return cellPositions;
			}
		}
		/// <summary>
		/// 内部処理のウエイトタイムアウト値を指定出来ます。
		/// </summary>
		public uint WaitTimeout
		{set{m_XlsCrt.WaitTimeout = value;}}

		/// <summary>
		/// 共有文字列個数
		/// </summary>
		public int SharedStringCount{get{return m_XlsCrt.SharedStringCount;}}
		/// <summary>
		/// 共有文字列
		/// </summary>
		/// <param name="index">インデックス</param>
		/// <returns>共有文字列</returns>
		public string SharedStringData(int index)
		{
			return (string)m_XlsCrt.SharedStringData(index).Clone();
		}

		/// <summary>
		/// 入力規則の個数を返します
		/// </summary>
		/// <returns>入力規則の個数</returns>
		public int GetDataValidationCount()
		{
			return m_XlsCrt.GetDataValidationCount();
		}

		/// <summary>
		/// 入力規則を参照します
		/// </summary>
		/// <param name="index">入力規則の番号</param>
		public DataValidation GetDataValidation(int index)
		{
			DataValidation dataValidation = null;
			XlsCrtR.DataValidation temp = m_XlsCrt.GetDataValidation(index);
			// A rule with no sqref counts as missing, and the method returns null.
			if(temp.sqref != null)
			{
				dataValidation = new DataValidation();
				dataValidation.type = (DataValidationType)temp.type;
				dataValidation._operator = (DataValidationOperator)temp._operator;
				dataValidation.allowBlank = temp.allowBlank;
				dataValidation.showInputMessage = temp.showInputMessage;
				dataValidation.showErrorMessage = temp.showErrorMessage;
				dataValidation.min = temp.min;
				dataValidation.max = temp.max;
				dataValidation.promptTitle = temp.promptTitle;
				dataValidation.prompt = temp.prompt;
				dataValidation.errorTitle = temp.errorTitle;
				dataValidation.error = temp.error;
				dataValidation.cellPositions = new CellPositionCollection();
				for(int i = 0; i < temp.sqref.Length; i++)
				{
					dataValidation.cellPositions.Add(new CellPosition(temp.sqref[i].X, temp.sqref[i].Y, temp.sqref[i].Width, temp.sqref[i].Height));
				}
				if(temp.data != null)
				{
					// List rules keep their items as one comma-joined string, so they are split.
					// Example: "A,B,C" becomes three entries. Other types keep the text as a
					// single element.
					if(dataValidation.type == DataValidationType.List)
					{
						dataValidation.data = temp.data.Split(new char[] {','});
					}
					else
					{
						dataValidation.data = new string[] {temp.data};
					}
				}
			}
			return dataValidation;
		}

		public XlsCell Cell(string cell)
		{
			m_XlsCrt.Cell(cell);

			return m_XlsCell;
		}
		public XlsCell Cell(string cell,int cx,int cy)
		{
			m_XlsCrt.Cell(cell,cx,cy);

			return m_XlsCell;
		}
		public XlsCell CellOff(string cell,int cx,int cy)
		{
			m_XlsCrt.CellOff(cell,cx,cy);

			return m_XlsCell;
		}
		public XlsCell Pos(int sx,int sy)
		{
			m_XlsCrt.Pos(sx,sy);

			return m_XlsCell;
		}
		public XlsCell Pos(int sx,int sy,int ex,int ey)
		{
			m_XlsCrt.Pos(sx,sy,ex,ey);

			return m_XlsCell;
		}
		public XlsCell PosOff(int sx,int sy,int ex,int ey)
		{
			m_XlsCrt.PosOff(sx,sy,ex,ey);

			return m_XlsCell;
		}

		/// <summary>
		/// PDFを操作するプロパティ
		/// </summary>
		[Browsable(false)]
		public XlsPDFOption	PDF
		{get{return m_XlsPDFOption;}}

		/// <summary>
		/// エラー番号
		/// </summary>
		[Browsable(false)]
		public xlErrorNo	ErrorNo
		{get{return m_nErrorNo;}}
		/// <summary>
		/// エラーメッセージ
		/// </summary>
		[Browsable(false)]
		public	string		ErrorMessage
		{
			get{
				// The text is chosen from the current error number on each read. errNoError has
				// no text.
				switch(m_nErrorNo){
					case xlErrorNo.errNoError		:m_strErrorMessage = ""							;	break;
					case xlErrorNo.errDontOpen		:m_strErrorMessage = Resource.errDontOpen		;	break;	//ファイルが指定は STORAGE 使用時ファイルにデータが入っていない
					case xlErrorNo.errFileHandle	:m_strErrorMessage = Resource.errFileHandle		;	break;	//ファイルハンドル指定ミス
					case xlErrorNo.errNotOpen		:m_strErrorMessage = Resource.errNotOpen		;	break;	//ファイルがオープンしていない
					case xlErrorNo.errSheetNo		:m_strErrorMessage = Resource.errSheetNo		;	break;	//シート番号が0より小さいか、シート数以上(1オリジン＋１）
					case xlErrorNo.errWrite			:m_strErrorMessage = Resource.errWrite			;	break;	//書き込み時エラー
					case xlErrorNo.errAction		:m_strErrorMessage = Resource.errAction			;	break;	//区画外アクセス
					case xlErrorNo.errDataCat		:m_strErrorMessage = Resource.errDataCat		;	break;	//文字列と数値の四則演算
					case xlErrorNo.errErrorValue	:m_strErrorMessage = Resource.errErrorValue		;	break;	//参照セルにエラー値有り
					case xlErrorNo.errComboFile		:m_strErrorMessage = Resource.errComboFile		;	break;	//エクセルファイルでないものを指定
					case xlErrorNo.errClear			:m_strErrorMessage = Resource.errClear			;	break;	//clear先が範囲外
					case xlErrorNo.errCopy			:m_strErrorMessage = Resource.errCopy			;	break;	//Copy元が範囲外
					case xlErrorNo.errPaste			:m_strErrorMessage = Resource.errPaste			;	break;	//Paste処理、clip領域以上にpasteしている。
					case xlErrorNo.errInsert		:m_strErrorMessage = Resource.errInsert			;	break;	//移動によるセルの範囲外参照
					case xlErrorNo.errDelete		:m_strErrorMessage = Resource.errDelete			;	break;	//DELETE先が範囲外
					case xlErrorNo.errLength		:m_strErrorMessage = Resource.errLength			;	break;	//引数の長さが 3 文字未満
					case xlErrorNo.errLocate		:m_strErrorMessage = Resource.errLocate			;	break;	//パラメータ異常
					case xlErrorNo.errAttr			:m_strErrorMessage = Resource.errAttr			;	break;	//属性が存在しない
					case xlErrorNo.errParam			:m_strErrorMessage = Resource.errParam			;	break;	//パラメータファイルエラー
					case xlErrorNo.errNoData		:m_strErrorMessage = Resource.errNoData			;	break;	//指定データ無し
					case xlErrorNo.errEndOfData		:m_strErrorMessage = Resource.errEndOfData		;	break;	//データ終端に遭遇
					case xlErrorNo.errVarPoint		:m_strErrorMessage = Resource.errVarPoint		;	break;	//変数挿入点の指定誤り
					case xlErrorNo.errBreakCount	:m_strErrorMessage = Resource.errBreakCount		;	break;	//改ページ数、区切り範囲以上改ページインサート
					case xlErrorNo.errMemory1		:m_strErrorMessage = Resource.errMemory1		;	break;	//メモリ不足
					case xlErrorNo.errMemory2		:m_strErrorMessage = Resource.errMemory2		;	break;	//[Form]ファイルが大き過ぎる
					case xlErrorNo.errOther			:m_strErrorMessage = Resource.errOther			;	break;	//その他エラー
					case xlErrorNo.errFunction		:m_strErrorMessage = Resource.errFunction		;	break;	//ユーザコール内関数なし
					case xlErrorNo.errDupOpen		:m_strErrorMessage = Resource.errDupOpen		;	break;	//二重オープン
					case xlErrorNo.errNotSheet		:m_strErrorMessage = Resource.errNotSheet		;	break;	//シートが存在しない
					case xlErrorNo.errAppError		:m_strErrorMessage = Resource.errAppError		;	break;	//アプリケーションエラー
					case xlErrorNo.errSaveAbort		:m_strErrorMessage = Resource.errSaveAbort		;	break;	//保存処理の中断
					case xlErrorNo.errNotVariable	:m_strErrorMessage = Resource.errNotVariable	;	break;	//変数が存在しない
					case xlErrorNo.errFileType		:m_strErrorMessage = Resource.errFileType		;	break;	//ファイル形式ではない
					case xlErrorNo.errVersion		:m_strErrorMessage = Resource.errVersion		;	break;	//ファイル形式の古いバージョン
					case xlErrorNo.errSaveStream	:m_strErrorMessage = Resource.errSaveStream		;	break;	//セーブデータが作れない
					case xlErrorNo.errSaveDelete	:m_strErrorMessage = Resource.errSaveDelete		;	break;	//セーブしたファイルが削除出来ない
					case xlErrorNo.errCreate		:m_strErrorMessage = Resource.errCreate			;	break;	//オーバーレイファイルが作られていない
					case xlErrorNo.errTempCreate	:m_strErrorMessage = Resource.errTempCreate		;	break;	//テンポラリファイルを作成できない
					case xlErrorNo.errTempOpen		:m_strErrorMessage = Resource.errTempOpen		;	break;	//テンポラリファイルをオープン出来ない
					case xlErrorNo.errStream		:m_strErrorMessage = Resource.errStream			;	break;	//ストリームエラー
					case xlErrorNo.errProtect		:m_strErrorMessage = Resource.errProtect		;	break;	//いじろうとしているシートが保護されている
					case xlErrorNo.errDoubleOpen	:m_strErrorMessage = Resource.errDoubleOpen		;	break;	//ダブルオープン
					case xlErrorNo.errMutex			:m_strErrorMessage = Resource.errMutex			;	break;	//処理中にミューテックスした
					case xlErrorNo.errMaxFileName	:m_strErrorMessage = Resource.errMaxFileName	;	break;	//ファイル名が長すぎる
					case xlErrorNo.errInvalidFileName:m_strErrorMessage = Resource.errInvalidFileName;	break;	//ファイル名が無効
					case xlErrorNo.errEmbedFile		:m_strErrorMessage = Resource.errEmbedFile		;	break;	//テンプレートファイルが無効
				}
				// A missing resource string falls back to a fixed message, so callers never get
				// null.
				if (m_strErrorMessage == null)
					m_strErrorMessage = "エラーメッセージが取得できません。";
				return (string)m_strErrorMessage.Clone();
			}
		}

		/// <summary>
		/// プログレスダイアログの状態
		/// </summary>
		internal bool ProgressDialog
		{
			get{return m_bProgressDialog;}
			set{m_bProgressDialog = value;}
		}
		
		/// <summary>
		/// エラーメッセージ処理
		/// </summary>
		internal void SetError(xlErrorNo nErrorNo)
		{
			//エラー内容
			m_nErrorNo = nErrorNo;

			//エラーが起こった時に
			if(m_nErrorNo != xlErrorNo.errNoError)
			{
				//イベントを発行する
				XlsCreatorEventArgs e = new XlsCreatorEventArgs(m_nErrorNo);
				this.OnError(e);
			}
		}

		/// <summary>
		/// プログレスメッセージ処理
		/// </summary>
		internal bool SetProgress(xlProgressType nType,int nCount,int nTotal)
		{
			bool		bRet = false;
			// With no dialog shown, listeners of the Progress event decide whether to stop by
			// setting Stop, which starts out false. With the dialog shown, the dialog's own state
			// decides.
			if(!m_bProgressDialog)
			{
				//プログレスイベントを発行する
				XlsCreatorProgressArgs e = new XlsCreatorProgressArgs(nType,nCount,nTotal,bRet);
				this.OnProgress(e);
				bRet = e.Stop;
			}
			else
			{
				m_Progress.SetPage(nTotal,nCount);
				bRet = m_Progress.GetState();
				// This pumps the message loop so the dialog repaints and its cancel button can be
				// pressed during a long run.
				Application.DoEvents();
			}
			return bRet;
		}

		/// <summary>
		/// PDF変換設定
		/// </summary>
		private void SetViewData(string strFileName,int nSheetCount)
		{
			// One InitViewData(true) call is followed by one InitViewData(false) per sheet.
			// Example: with 3 sheets there are 4 calls, then 3 SetData calls for sheet indexes 0,
			// 1 and 2.
			m_XlsView.InitViewData(true);
			for(int i = 0 ; i < nSheetCount ; i++)
			{
				m_XlsView.InitViewData(false);
			}
			m_XlsView.InitData();
			for(int i = 0 ; i < nSheetCount ; i++)
			{
				m_XlsView.SetData(strFileName,"",i,"");
			}
			m_XlsView.TermData(true);
		}
		/// <summary>
		/// エクセル閉じる
		/// </summary>
		private void _CloseBook(bool mode,bool bDelete,uint uiID,bool bID,Stream PDFStream)
		{
			this.m_XlsCrt.SelectBook(uiID);

			// File name, stream flag, open mode and sheet count are read before the book is
			// closed. The PDF pass and the file deletions below still need them after the native
			// close has run.
			string strFileName = this.m_XlsCrt.GetFileName();
			bool bStream = this.m_XlsCrt.IsStream;
			int	nOpenMode = this.m_XlsCrt.GetOpenMode();
			int nSheetCount = this.m_XlsCrt.SheetCount;


			// Ex-opened books are closed by their ID; the single-book API closes the current book.
			if(bID)	this.m_XlsCrt.CloseBookEx(mode,uiID);
			else	this.m_XlsCrt.CloseBook(mode);
			// The native close status is reported first, so a failure below replaces it.
			SetError(this.m_XlsCrt.ErrorNo);

			if(mode)
			{	//PDFが指定
				// A PDF was asked for but there is no stream to write to. The workbook itself is
				// already closed at this point.
				if(PDFStream == null)
				{
					SetError(xlErrorNo.errSaveAbort);
					return;
				}
				SavePDF(strFileName,PDFStream,nSheetCount);
			}

			if(bDelete == true)
			{
				// The created file is deleted only for these two open modes. For any other mode,
				// bDelete has no effect.
				if(nOpenMode == 1 || nOpenMode == 4)
				{
					try {
						System.IO.File.Delete(strFileName);
						// The file is already gone, so the stream-backed cleanup below must not
						// delete it a second time.
						bStream = false;
					}catch{
						SetError(xlErrorNo.errSaveAbort);
						return;
					}
				}
			}
		
			// A stream-backed book works through a temporary file, which is removed once it has
			// been written out.
			if(bStream == true)
				System.IO.File.Delete(strFileName);

		}

		/// <summary>
		/// エクセル閉じる（エクセルデータはストリーム）
		/// </summary>
		private void _CloseBook(bool mode,uint uiID,bool bID,Stream ExcelStream,Stream PDFStream)
		{
			this.m_XlsCrt.SelectBook(uiID);

			string strFileName = this.m_XlsCrt.GetFileName();
			bool bStream = this.m_XlsCrt.IsStream;
			int	nOpenMode = this.m_XlsCrt.GetOpenMode();
			int nSheetCount = this.m_XlsCrt.SheetCount;

			// In this variant the workbook always goes to ExcelStream, and the PDF is always made
			// from the temporary file name captured above.
			if(bID)	this.m_XlsCrt.CloseBookEx(mode,uiID,ExcelStream);
			else	this.m_XlsCrt.CloseBook(mode,ExcelStream);
			SetError(this.m_XlsCrt.ErrorNo);

			if(PDFStream == null)
			{
				SetError(xlErrorNo.errSaveAbort);
				return;
			}
			// The PDF is rendered from the saved workbook file, so the file must still exist here.
			// It is deleted only afterwards.
			SavePDF(strFileName,PDFStream,nSheetCount);
			if(bStream == true)
				System.IO.File.Delete(strFileName);
		}

		/// <summary>
		/// PDF保存
		/// </summary>
		private void SavePDF(string strFileName,Stream strm,int nSheetCount)
		{
			// View data must be built before rendering. Work files are removed afterwards, even
			// though the PDF went to a stream.
			SetViewData(strFileName,nSheetCount);
			m_XlsView.ViewSavePDF(strm,nSheetCount);
			m_XlsView.DeleteWorkFile();
		}

		//フレンド関数
		internal XlsCrtR.XlsCrt XlsCrtR{get{return m_XlsCrt;}}

		//プロパティ(XlsView)
		public bool DoubleMode	
		{		
			get{ return m_bDoubleMode;}
			set{ m_bDoubleMode = value;}
		}

		internal bool OverFit				{get{return m_bOverFit;}
			set{m_bOverFit = value;}
		}

		internal string PDFTitle{set{m_XlsView.PDFTitle = value;}}

		internal string PDFAuthor{set{m_XlsView.PDFAuthor = value;}}

		internal string PDFSubject{set{m_XlsView.PDFSubject = value;}}

		internal string PDFCreator{set{m_XlsView.PDFCreator = value;}}

		internal string PDFProducer{set{m_XlsView.PDFProducer = value;}}

		internal xlImageType PDFImageType{set{m_XlsView.PDFImageType = value;}}

		internal string[] PDFEmbedFonts{set{m_XlsView.PDFEmbedFonts = value;}}

		internal int PDFQuality{set{m_XlsView.PDFQuality = value;}}

		internal bool PDFIsReplaceYenSign{set{m_XlsView.PDFIsReplaceYenSign = value;}}

		internal bool PDFIsRegacyFontStyle{set{m_XlsView.PDFIsRegacyFontStyle = value;}}

		internal bool ApplyPrintArea{set{m_XlsView.ApplyPrintArea = value;}}

		internal string OwnerPassword{set{m_XlsView.OwnerPassword = value;}}

		internal string UserPassword{set{m_XlsView.UserPassword = value;}}

		internal xlPDFEncryptionType PDFEncryptionType{set{m_XlsView.PDFEncryptionType = value;}}

		internal xlPDFPermit PDFPermit{set{m_XlsView.PDFPermit = value;}}

		internal bool PDFIsDrawingImage{set{m_XlsView.PDFIsDrawingImage = value;}}
	}

}
