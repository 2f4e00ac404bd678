using System.Windows.Forms;
using System.Drawing;

public class FormResizer
{
    float f_HeightRatio = 0;
    float f_WidthRatio = 0;

    public void ResizeForm(Form ObjForm, int DesignerHeight, int DesignerWidth)
    {
        int f_MachineHeight = Screen.PrimaryScreen.Bounds.Height;
        int f_MachineWidth = Screen.PrimaryScreen.Bounds.Width;

        // For example, 1080 / 768 gives 1.40625.
        f_HeightRatio = (float)f_MachineHeight / (float)DesignerHeight;
        f_WidthRatio = (float)f_MachineWidth / (float)DesignerWidth;

        // Turns off automatic scaling so WinForms does not rescale the form on top of the manual
        // Scale call.
        ObjForm.AutoScaleMode = AutoScaleMode.None;
        ObjForm.Scale(new SizeF(f_WidthRatio, f_HeightRatio));
    }    
    
    public void ResizeControlStore(Control objCtl, float dpi)
    {
        // Children get explicit fonts before the parent changes, so they stop inheriting its font
        // and are not scaled twice.
        if (objCtl.HasChildren)
        {
            //Loop through child controls and adjust font size as necessary
            foreach (Control child in objCtl.Controls)
            {
                if (child.HasChildren)
                {
                    ResizeControlStore(child, dpi);
                }
                else
                {
                    // A dpi of 96 keeps the size; 120 turns 9pt into 7.2pt.
                    child.Font = new System.Drawing.Font(child.Font.FontFamily, (child.Font.Size) * 96 / dpi, child.Font.Style, child.Font.Unit, 0);
                }
            }
            
            //Now adjust font size of parent container
            objCtl.Font = new System.Drawing.Font(objCtl.Font.FontFamily, (objCtl.Font.Size) * 96 / dpi, objCtl.Font.Style, objCtl.Font.Unit, 0);
        }
        else
        {
            //No children, adjust font size of control
            objCtl.Font = new System.Drawing.Font(objCtl.Font.FontFamily, (objCtl.Font.Size) * 96 / dpi, objCtl.Font.Style, objCtl.Font.Unit, 0);
        }
    }    
}
