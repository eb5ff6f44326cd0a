/*
 * Base class for editor panes that holds the current document file and a saved flag. Every editing
 * operation is a virtual method that does nothing here, so subclasses override only what they
 * support. SetFile stores the file and then calls the AfterSetFile hook with any extra arguments.
 */
using Net.Raldevan.ApkIDE.Properties;
using Documents;
using System.Windows.Forms;

namespace Editors
{
	using System.Windows.Forms;

	public class DocumentEditor : UserControl
	{

		protected DocumentFile currentFile;
		private bool saved;

		public DocumentEditor()
		{
		}

		public virtual DocumentFile MFile
		{
			get
			{
				return currentFile;
			}
		}

		public virtual bool Saved
		{
			get
			{
				return this.saved;
			}
			set
			{
				this.saved = value;
			}
		}

		public virtual void Save()
		{
		}

		public virtual void Reload(bool forceReload = false)
		{
		}

		public virtual void Copy()
		{
		}

		public virtual void Cut()
		{
		}

		public virtual void Paste()
		{
		}

		public virtual void SetSelectedText(string Text)
		{
		}

		public virtual void Undo()
		{
		}

		public virtual void Redo()
		{
		}

		public virtual void ShowFindAndReplaceDialog()
		{
		}

		public virtual void ShowGotoLineDialog()
		{
		}

		public virtual void OpenFolder()
		{
		}

		public virtual void OpenInSysEditor()
		{
		}

		public virtual void SelectAll()
		{
		}

		public virtual void SelectText(int start, int length)
		{
		}

		public virtual void AfterSetFile(params object[] otherParams)
		{
		}

		/// <summary>
		/// Returns an empty string rather than null unless a subclass overrides it.
		/// </summary>
		public virtual string GetSelectedText()
		{
			return string.Empty;
		}

		public virtual void SetFile(DocumentFile file, params object[] otherParams)
		{
			// Assigned before AfterSetFile runs, so overrides of that hook can already read
			// currentFile and MFile.
			currentFile = file;

			this.AfterSetFile(otherParams);
		}
	}
}
