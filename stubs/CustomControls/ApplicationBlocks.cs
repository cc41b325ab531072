// A stand-in for the CustomControls library: its art is not here, so its 13 images are
// blank placeholders.
using System.Drawing;
using System.Windows.Forms;

namespace CustomControls.ApplicationBlocks
{
	public class ImageRes
	{
		public static readonly ImageList ImageList = new ImageList();

		static ImageRes()
		{
			for(int i=0;i<13;i++)
				ImageList.Images.Add(new Bitmap(16, 16));
		}
	}
}
