/*
 * Forwards each PDF setting to the owning XlsCreator and keeps no state of its own. Every member
 * is set-only, so a value cannot be read back through this object.
 */
namespace ExcelCreator {
	using System;

	/// <summary>
	/// PDF 保存の設定
	/// </summary>
	public class XlsPDFOption
	{
		private XlsCreator	m_Owner;

		internal XlsPDFOption(XlsCreator owner)
		{
			m_Owner = owner;
		}

		public string Title{set{m_Owner.PDFTitle = value;}}
		public string Author{set{m_Owner.PDFAuthor = value;}}
		public string Subject{set{m_Owner.PDFSubject = value;}}
		public string Creator{set{m_Owner.PDFCreator = value;}}
		public string Producer{set{m_Owner.PDFProducer = value;}}
		public xlImageType ImageType{set{m_Owner.PDFImageType = value;}}
		public string[] EmbedFonts{set{m_Owner.PDFEmbedFonts = value;}}
		public int Quality{set{m_Owner.PDFQuality = value;}}
		public bool IsReplaceYenSign{set{m_Owner.PDFIsReplaceYenSign = value;}}
		/// <summary>
		/// IsRegacyFontStyle forwards as spelled to the owner's PDFIsRegacyFontStyle.
		/// </summary>
		public bool IsRegacyFontStyle{set{m_Owner.PDFIsRegacyFontStyle = value;}}
		/// <summary>
		/// ApplyPrintArea, OwnerPassword and UserPassword forward to owner properties that lack the
		/// PDF prefix used by the other settings.
		/// </summary>
		public bool ApplyPrintArea{set{m_Owner.ApplyPrintArea = value;}}
		public string OwnerPassword{set{m_Owner.OwnerPassword = value;}}
		public string UserPassword{set{m_Owner.UserPassword = value;}}
		public xlPDFEncryptionType EncryptionType{set{m_Owner.PDFEncryptionType = value;}}
		public xlPDFPermit Permit{set{m_Owner.PDFPermit = value;}}
		public bool IsDrawingImage{set{m_Owner.PDFIsDrawingImage = value;}}

		/// <summary>
		/// PDF 保存中にプログレスダイアログを表示するか
		/// </summary>
		public bool ProgressDialog{set{m_Owner.ProgressDialog = value;}}
	}
}
