/*
 * Looks up localized error-message strings by key from an embedded resource set, with one
 * read-only static property per message. Every xlErrorNo member except errNoError has a property
 * of the same name here, in the same order. The ResourceManager is built on first use and then
 * reused, and all lookups pass the shared Culture.
 */
namespace JalvoRia.ExcelCreator {
	using System.Globalization;
	using System.Resources;

	/// <summary>
	/// Resource.resx の文字列を参照する厳密に型指定されたリソース クラス
	/// </summary>
	internal class Resource
	{
		/// <summary>
		/// Stays null until ResourceManager is first read.
		/// </summary>
		private static ResourceManager	s_resourceMan;
		/// <summary>
		/// Null by default. With a null culture, ResourceManager.GetString uses the current
		/// thread's UI culture.
		/// </summary>
		private static CultureInfo		s_resourceCulture;

		internal static ResourceManager ResourceManager
		{
			get
			{
				// Built on first access from the base name and this assembly. Every later read
				// returns the same instance.
				if(s_resourceMan == null)
					s_resourceMan = new ResourceManager("JalvoRia.ExcelCreator.Resource", typeof(Resource).Assembly);
				return s_resourceMan;
			}
		}

		internal static CultureInfo Culture
		{
			get{return s_resourceCulture;}
			// The field is static, so setting it changes the language of every message looked up
			// afterwards, for all callers.
			set{s_resourceCulture = value;}
		}

		/// <summary>
		/// Each read does a fresh lookup, so a Culture change applies at the next read. A key
		/// absent from the resources yields null rather than an exception.
		/// </summary>
		internal static string errDontOpen{get{return ResourceManager.GetString("errDontOpen", s_resourceCulture);}}
		internal static string errFileHandle{get{return ResourceManager.GetString("errFileHandle", s_resourceCulture);}}
		internal static string errNotOpen{get{return ResourceManager.GetString("errNotOpen", s_resourceCulture);}}
		internal static string errSheetNo{get{return ResourceManager.GetString("errSheetNo", s_resourceCulture);}}
		internal static string errWrite{get{return ResourceManager.GetString("errWrite", s_resourceCulture);}}
		internal static string errAction{get{return ResourceManager.GetString("errAction", s_resourceCulture);}}
		internal static string errDataCat{get{return ResourceManager.GetString("errDataCat", s_resourceCulture);}}
		internal static string errErrorValue{get{return ResourceManager.GetString("errErrorValue", s_resourceCulture);}}
		internal static string errComboFile{get{return ResourceManager.GetString("errComboFile", s_resourceCulture);}}
		internal static string errClear{get{return ResourceManager.GetString("errClear", s_resourceCulture);}}
		internal static string errCopy{get{return ResourceManager.GetString("errCopy", s_resourceCulture);}}
		internal static string errPaste{get{return ResourceManager.GetString("errPaste", s_resourceCulture);}}
		internal static string errInsert{get{return ResourceManager.GetString("errInsert", s_resourceCulture);}}
		internal static string errDelete{get{return ResourceManager.GetString("errDelete", s_resourceCulture);}}
		internal static string errLength{get{return ResourceManager.GetString("errLength", s_resourceCulture);}}
		internal static string errLocate{get{return ResourceManager.GetString("errLocate", s_resourceCulture);}}
		internal static string errAttr{get{return ResourceManager.GetString("errAttr", s_resourceCulture);}}
		internal static string errParam{get{return ResourceManager.GetString("errParam", s_resourceCulture);}}
		internal static string errNoData{get{return ResourceManager.GetString("errNoData", s_resourceCulture);}}
		internal static string errEndOfData{get{return ResourceManager.GetString("errEndOfData", s_resourceCulture);}}
		internal static string errVarPoint{get{return ResourceManager.GetString("errVarPoint", s_resourceCulture);}}
		internal static string errBreakCount{get{return ResourceManager.GetString("errBreakCount", s_resourceCulture);}}
		internal static string errMemory1{get{return ResourceManager.GetString("errMemory1", s_resourceCulture);}}
		internal static string errMemory2{get{return ResourceManager.GetString("errMemory2", s_resourceCulture);}}
		internal static string errOther{get{return ResourceManager.GetString("errOther", s_resourceCulture);}}
		internal static string errFunction{get{return ResourceManager.GetString("errFunction", s_resourceCulture);}}
		internal static string errDupOpen{get{return ResourceManager.GetString("errDupOpen", s_resourceCulture);}}
		internal static string errNotSheet{get{return ResourceManager.GetString("errNotSheet", s_resourceCulture);}}
		internal static string errAppError{get{return ResourceManager.GetString("errAppError", s_resourceCulture);}}
		internal static string errSaveAbort{get{return ResourceManager.GetString("errSaveAbort", s_resourceCulture);}}
		internal static string errNotVariable{get{return ResourceManager.GetString("errNotVariable", s_resourceCulture);}}
		internal static string errFileType{get{return ResourceManager.GetString("errFileType", s_resourceCulture);}}
		internal static string errVersion{get{return ResourceManager.GetString("errVersion", s_resourceCulture);}}
		internal static string errSaveStream{get{return ResourceManager.GetString("errSaveStream", s_resourceCulture);}}
		internal static string errSaveDelete{get{return ResourceManager.GetString("errSaveDelete", s_resourceCulture);}}
		internal static string errCreate{get{return ResourceManager.GetString("errCreate", s_resourceCulture);}}
		internal static string errTempCreate{get{return ResourceManager.GetString("errTempCreate", s_resourceCulture);}}
		internal static string errTempOpen{get{return ResourceManager.GetString("errTempOpen", s_resourceCulture);}}
		internal static string errStream{get{return ResourceManager.GetString("errStream", s_resourceCulture);}}
		internal static string errProtect{get{return ResourceManager.GetString("errProtect", s_resourceCulture);}}
		internal static string errDoubleOpen{get{return ResourceManager.GetString("errDoubleOpen", s_resourceCulture);}}
		internal static string errMutex{get{return ResourceManager.GetString("errMutex", s_resourceCulture);}}
		internal static string errMaxFileName{get{return ResourceManager.GetString("errMaxFileName", s_resourceCulture);}}
		internal static string errInvalidFileName{get{return ResourceManager.GetString("errInvalidFileName", s_resourceCulture);}}
		/// <summary>
		/// The last entry, matching the last xlErrorNo member. A new error number needs both an
		/// enum member and a resource key with the same text for a message to appear.
		/// </summary>
		internal static string errEmbedFile{get{return ResourceManager.GetString("errEmbedFile", s_resourceCulture);}}
	}
}
