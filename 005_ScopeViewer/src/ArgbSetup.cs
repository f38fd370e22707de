/*
 * Holds the ARGB colour values used to draw a scope image: foreground, grid, background, cursor
 * lines and one colour per channel. Static two- and four-channel defaults let a setup pick its
 * colour array by channel count.
 */
using System;
using System.Drawing;

namespace ScopeViewer
{
  // 2016/04/10: オプション - 色の変更を追加

  public class ArgbSetup
  {
    public static Int32[] ChannelArgb4 = new Int32[]
      {
        Color.Yellow.ToArgb(),
        Color.Magenta.ToArgb(),
        Color.Cyan.ToArgb(),
        Color.Lime.ToArgb(),
      };

    public static Int32[] ChannelArgb2 = new Int32[]
      {
        Color.Yellow.ToArgb(),
        Color.Magenta.ToArgb(),
      };

    public Int32 ForeArgb = Color.White.ToArgb();

    public Int32 GridArgb = Color.Gray.ToArgb();

    public Int32 BackArgb = Color.Black.ToArgb();

    /// <summary>
    /// Refers to the shared static array itself, so writing an element here changes the default for
    /// every instance that uses it.
    /// </summary>
    public Int32[] ChannelArgb = ChannelArgb2;

    public Int32 CursorsArgb = Color.Orange.ToArgb();

    public ArgbSetup()
    {
    }
    public ArgbSetup(Int32 foreArgb, Int32 gridArgb, Int32 backArgb, Int32 cursorsArgb, Int32[] channelArgb)
    {
      this.ForeArgb = foreArgb;
      this.GridArgb = gridArgb;
      this.BackArgb = backArgb;
      this.CursorsArgb = cursorsArgb;
      this.ChannelArgb = channelArgb;
    }
  }
}
