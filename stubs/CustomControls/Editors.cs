// A stand-in for the CustomControls library: a modal collection editor that lists the
// collection's items in a tree, shows the selected one in a property grid, and adds and
// removes items in place.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace CustomControls.Editors
{
	public class TItem : TreeNode
	{
	}

	public class CustomCollectionEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService service = provider==null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if(service!=null && value is IList)
			{
				using(CustomCollectionEditorForm form = CreateForm())
				{
					form.Collection = (IList)value;
					service.ShowDialog(form);
				}
			}
			return value;
		}

		protected virtual CustomCollectionEditorForm CreateForm()
		{
			return new CustomCollectionEditorForm();
		}
	}

	public class CustomCollectionEditorForm : Form
	{
		IList _Collection;
		TreeView tv_Items = new TreeView();
		PropertyGrid pg_Item = new PropertyGrid();
		Button btn_Add = new Button();
		Button btn_Remove = new Button();
		Button btn_OK = new Button();

		public CustomCollectionEditorForm()
		{
			tv_Items.Bounds = new Rectangle(8, 8, 200, 256);
			tv_Items.HideSelection = false;
			tv_Items.AfterSelect += new TreeViewEventHandler(tv_Items_AfterSelect);
			pg_Item.Bounds = new Rectangle(216, 8, 240, 256);
			pg_Item.PropertyValueChanged += new PropertyValueChangedEventHandler(pg_Item_PropertyValueChanged);
			btn_Add.Bounds = new Rectangle(8, 272, 75, 24);
			btn_Add.Text = "Add";
			btn_Add.Click += new EventHandler(btn_Add_Click);
			btn_Remove.Bounds = new Rectangle(88, 272, 75, 24);
			btn_Remove.Text = "Remove";
			btn_Remove.Click += new EventHandler(btn_Remove_Click);
			btn_OK.Bounds = new Rectangle(381, 272, 75, 24);
			btn_OK.Text = "OK";
			btn_OK.DialogResult = DialogResult.OK;
			AcceptButton = btn_OK;
			ClientSize = new Size(464, 304);
			Text = "Collection Editor";
			Controls.AddRange(new Control[] {tv_Items, pg_Item, btn_Add, btn_Remove, btn_OK});
		}

		public ImageList ImageList
		{
			get
			{
				return tv_Items.ImageList;
			}
			set
			{
				tv_Items.ImageList = value;
			}
		}

		// The collection edited in place.
		public IList Collection
		{
			get
			{
				return _Collection;
			}
			set
			{
				_Collection = value;
				tv_Items.Nodes.Clear();
				foreach(object item in value)
					AddItem(item);
			}
		}

		protected virtual void SetProperties(TItem titem, object reffObject)
		{
		}

		TItem AddItem(object item)
		{
			TItem titem = new TItem();
			titem.Text = item.ToString();
			titem.Tag = item;
			SetProperties(titem, item);
			tv_Items.Nodes.Add(titem);
			return titem;
		}

		void tv_Items_AfterSelect(object sender, TreeViewEventArgs e)
		{
			pg_Item.SelectedObject = e.Node.Tag;
		}

		void pg_Item_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			if(tv_Items.SelectedNode!=null)
				SetProperties((TItem)tv_Items.SelectedNode, tv_Items.SelectedNode.Tag);
		}

		void btn_Add_Click(object sender, EventArgs e)
		{
			// A new item of the collection's item type: the type of its int indexer.
			object item = Activator.CreateInstance(_Collection.GetType().GetProperty("Item", new Type[] {typeof(int)}).PropertyType);
			_Collection.Add(item);
			tv_Items.SelectedNode = AddItem(item);
		}

		void btn_Remove_Click(object sender, EventArgs e)
		{
			if(tv_Items.SelectedNode!=null)
			{
				_Collection.Remove(tv_Items.SelectedNode.Tag);
				pg_Item.SelectedObject = null;
				tv_Items.SelectedNode.Remove();
			}
		}
	}
}
