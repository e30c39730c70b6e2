using System.Runtime.CompilerServices;

// 075 (unvell.D2DLib.WinForm) copies the render target's bitmap to its window.
[assembly: InternalsVisibleTo("075_unvellD2DLib")]
