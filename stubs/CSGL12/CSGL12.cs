// Stand-in for the CSGL12 OpenGL library, which no package registry serves. It holds only the
// members that Visualisierung_BSP2 calls: a UserControl with a GLX context on Mono's X11 backend,
// and a GL class that forwards each call to libGL.so.1.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CSGL12
{
    public delegate void OpenGLStartedEventHandler(CSGL12Control sender);

    /// <summary>
    /// Creates its X window with a GLX visual and draws into it through one GL context, which is
    /// made once and kept when the window is created again.
    /// </summary>
    public class CSGL12Control : UserControl
    {
        public event OpenGLStartedEventHandler OpenGLStarted;

        private GL gl;
        private IntPtr context;

        public CSGL12Control()
        {
            SetStyle(ControlStyles.Opaque | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }

        protected override void CreateHandle()
        {
            Type x11 = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            IntPtr display = (IntPtr)XplatField(x11, "DisplayHandle").GetValue(null);
            int screen = (int)XplatField(x11, "ScreenNo").GetValue(null);
            IntPtr root = (IntPtr)XplatField(x11, "RootWindow").GetValue(null);

            int[] attributes = { GLX_RGBA, GLX_RED_SIZE, 8, GLX_GREEN_SIZE, 8, GLX_BLUE_SIZE, 8, GLX_DOUBLEBUFFER, GLX_DEPTH_SIZE, 24, 0 };
            IntPtr visualInfo = glXChooseVisual(display, screen, attributes);
            if (visualInfo == IntPtr.Zero)
            {
                throw new InvalidOperationException("glXChooseVisual found no RGBA double-buffered visual");
            }
            // The Visual* is the first member of XVisualInfo.
            IntPtr visual = Marshal.ReadIntPtr(visualInfo);
            XplatField(x11, "CustomVisual").SetValue(null, visual);
            XplatField(x11, "CustomColormap").SetValue(null, XCreateColormap(display, root, visual, 0));
            try
            {
                base.CreateHandle();
            }
            finally
            {
                XplatField(x11, "CustomVisual").SetValue(null, IntPtr.Zero);
                XplatField(x11, "CustomColormap").SetValue(null, IntPtr.Zero);
            }

            bool first = context == IntPtr.Zero;
            if (first)
            {
                context = glXCreateContext(display, visualInfo, IntPtr.Zero, true);
                gl = new GL(display);
            }
            GetGL();
            if (first && OpenGLStarted != null)
            {
                OpenGLStarted(this);
            }
        }

        private static FieldInfo XplatField(Type x11, string name)
        {
            return x11.GetField(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
        }

        /// <summary>
        /// Mesa's software GLX reads the window's size again only after a buffer swap, so without
        /// this swap the first frame after a resize would keep the old size.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            if (IsHandleCreated && context != IntPtr.Zero)
            {
                GetGL().wglSwapBuffers(Handle);
            }
            base.OnSizeChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            GetGL();
            base.OnPaint(e);
        }

        public GL GetGL()
        {
            glXMakeCurrent(gl.Display, Handle, context);
            return gl;
        }

        /// <summary>
        /// GetHDC returns the control's X window handle, not a Windows device context as the HDC in
        /// its name denotes; the stub's wglSwapBuffers takes that handle as its drawable.
        /// </summary>
        public IntPtr GetHDC()
        {
            return Handle;
        }

        protected override void Dispose(bool disposing)
        {
            if (context != IntPtr.Zero)
            {
                glXMakeCurrent(gl.Display, IntPtr.Zero, IntPtr.Zero);
                glXDestroyContext(gl.Display, context);
                context = IntPtr.Zero;
            }
            base.Dispose(disposing);
        }

        private const int GLX_RGBA = 4;
        private const int GLX_DOUBLEBUFFER = 5;
        private const int GLX_RED_SIZE = 8;
        private const int GLX_GREEN_SIZE = 9;
        private const int GLX_BLUE_SIZE = 10;
        private const int GLX_DEPTH_SIZE = 12;

        [DllImport("libGL.so.1")] private static extern IntPtr glXChooseVisual(IntPtr display, int screen, int[] attributes);
        [DllImport("libGL.so.1")] private static extern IntPtr glXCreateContext(IntPtr display, IntPtr visualInfo, IntPtr shareList, bool direct);
        [DllImport("libGL.so.1")] private static extern bool glXMakeCurrent(IntPtr display, IntPtr drawable, IntPtr context);
        [DllImport("libGL.so.1")] private static extern void glXDestroyContext(IntPtr display, IntPtr context);
        [DllImport("libX11.so.6")] private static extern IntPtr XCreateColormap(IntPtr display, IntPtr window, IntPtr visual, int alloc);
    }

    /// <summary>
    /// OpenGL calls of the current context, named as in C; each forwards to libGL.so.1.
    /// </summary>
    public class GL
    {
        private const string Lib = "libGL.so.1";

        internal IntPtr Display { get; private set; }

        internal GL(IntPtr display)
        {
            Display = display;
        }

        public const int GL_POINTS = 0x0000;
        public const int GL_LINES = 0x0001;
        public const int GL_QUADS = 0x0007;
        public const int GL_DEPTH_BUFFER_BIT = 0x00000100;
        public const int GL_COLOR_BUFFER_BIT = 0x00004000;
        public const int GL_SRC_ALPHA = 0x0302;
        public const int GL_ONE_MINUS_SRC_ALPHA = 0x0303;
        public const int GL_BLEND = 0x0BE2;
        public const int GL_TEXTURE_1D = 0x0DE0;
        public const int GL_TEXTURE_2D = 0x0DE1;
        public const int GL_FLOAT = 0x1406;
        public const int GL_MODELVIEW = 0x1700;
        public const int GL_PROJECTION = 0x1701;
        public const int GL_RGB = 0x1907;
        public const int GL_RGBA = 0x1908;
        public const int GL_LUMINANCE = 0x1909;
        public const int GL_LINEAR = 0x2601;
        public const int GL_TEXTURE_MAG_FILTER = 0x2800;
        public const int GL_TEXTURE_MIN_FILTER = 0x2801;
        public const int GL_TEXTURE_WRAP_S = 0x2802;
        public const int GL_TEXTURE_WRAP_T = 0x2803;
        public const int GL_CLAMP = 0x2900;
        public const int GL_TEXTURE_WRAP_R = 0x8072;
        public const int GL_CLAMP_TO_EDGE = 0x812F;
        public const int GL_TEXTURE0 = 0x84C0;
        public const int GL_TEXTURE1 = 0x84C1;
        public const int GL_TEXTURE2 = 0x84C2;
        public const int GL_VERTEX_PROGRAM_POINT_SIZE = 0x8642;
        public const int GL_POINT_SPRITE = 0x8861;
        public const int GL_COORD_REPLACE = 0x8862;
        public const int GL_FRAGMENT_SHADER = 0x8B30;
        public const int GL_VERTEX_SHADER = 0x8B31;
        public const int GL_COMPILE_STATUS = 0x8B81;

        public void glActiveTexture(int texture) { NativeActiveTexture(texture); }
        public void glAttachObjectARB(int program, int shader) { NativeAttachObjectARB(program, shader); }
        public void glBegin(int mode) { NativeBegin(mode); }
        public void glBindTexture(int target, int texture) { NativeBindTexture(target, texture); }
        public void glBlendFunc(int sfactor, int dfactor) { NativeBlendFunc(sfactor, dfactor); }
        public void glClear(int mask) { NativeClear(mask); }
        public void glClearColor(float red, float green, float blue, float alpha) { NativeClearColor(red, green, blue, alpha); }
        public void glCompileShader(int shader) { NativeCompileShader(shader); }
        public void glCompileShaderARB(int shader) { NativeCompileShaderARB(shader); }
        public int glCreateProgramObjectARB() { return NativeCreateProgramObjectARB(); }
        public int glCreateShaderObjectARB(int type) { return NativeCreateShaderObjectARB(type); }
        public void glDeleteObjectARB(int obj) { NativeDeleteObjectARB(obj); }
        public void glDeleteShader(int shader) { NativeDeleteShader(shader); }
        public void glDeleteTextures(int n, int[] textures) { NativeDeleteTextures(n, textures); }
        public void glDisable(int cap) { NativeDisable(cap); }
        public void glEnable(int cap) { NativeEnable(cap); }
        public void glEnd() { NativeEnd(); }
        public void glGenTextures(int n, int[] textures) { NativeGenTextures(n, textures); }
        public int glGetError() { return NativeGetError(); }
        public void glGetShaderiv(int shader, int pname, int[] parameters) { NativeGetShaderiv(shader, pname, parameters); }
        public int glGetUniformLocation(int program, string name) { return NativeGetUniformLocation(program, name); }
        public void glLinkProgramARB(int program) { NativeLinkProgramARB(program); }
        public void glLoadIdentity() { NativeLoadIdentity(); }
        public void glMatrixMode(int mode) { NativeMatrixMode(mode); }
        public void glOrtho(double left, double right, double bottom, double top, double zNear, double zFar) { NativeOrtho(left, right, bottom, top, zNear, zFar); }
        public void glPointSize(float size) { NativePointSize(size); }
        public void glPopMatrix() { NativePopMatrix(); }
        public void glPushMatrix() { NativePushMatrix(); }
        public void glScalef(float x, float y, float z) { NativeScalef(x, y, z); }
        public void glShaderSourceARB(int shader, int count, string[] sources, int[] lengths) { NativeShaderSourceARB(shader, count, sources, lengths); }
        public void glTexCoord2f(float s, float t) { NativeTexCoord2f(s, t); }
        public void glTexEnvf(int target, int pname, float param) { NativeTexEnvf(target, pname, param); }
        public void glTexImage1D(int target, int level, int internalFormat, int width, int border, int format, int type, float[] pixels) { NativeTexImage1D(target, level, internalFormat, width, border, format, type, pixels); }
        public void glTexImage2D(int target, int level, int internalFormat, int width, int height, int border, int format, int type, float[] pixels) { NativeTexImage2D(target, level, internalFormat, width, height, border, format, type, pixels); }
        public void glTexParameteri(int target, int pname, int param) { NativeTexParameteri(target, pname, param); }
        public void glTranslatef(float x, float y, float z) { NativeTranslatef(x, y, z); }
        public void glUniform1f(int location, float v0) { NativeUniform1f(location, v0); }
        public void glUniform1i(int location, int v0) { NativeUniform1i(location, v0); }
        public void glUniform1iARB(int location, int v0) { NativeUniform1iARB(location, v0); }
        public void glUniform3f(int location, float v0, float v1, float v2) { NativeUniform3f(location, v0, v1, v2); }
        public void glUseProgramObjectARB(int program) { NativeUseProgramObjectARB(program); }
        public void glVertex3f(float x, float y, float z) { NativeVertex3f(x, y, z); }
        public void glViewport(int x, int y, int width, int height) { NativeViewport(x, y, width, height); }

        /// <summary>
        /// The wgl prefix names the Windows WGL swap, which works on a device context. This stub
        /// instead calls glXSwapBuffers on the X display kept from construction, with the given
        /// handle as the X drawable.
        /// </summary>
        public void wglSwapBuffers(IntPtr hdc)
        {
            glXSwapBuffers(Display, hdc);
        }

        [DllImport(Lib, EntryPoint = "glActiveTexture")] private static extern void NativeActiveTexture(int texture);
        [DllImport(Lib, EntryPoint = "glAttachObjectARB")] private static extern void NativeAttachObjectARB(int program, int shader);
        [DllImport(Lib, EntryPoint = "glBegin")] private static extern void NativeBegin(int mode);
        [DllImport(Lib, EntryPoint = "glBindTexture")] private static extern void NativeBindTexture(int target, int texture);
        [DllImport(Lib, EntryPoint = "glBlendFunc")] private static extern void NativeBlendFunc(int sfactor, int dfactor);
        [DllImport(Lib, EntryPoint = "glClear")] private static extern void NativeClear(int mask);
        [DllImport(Lib, EntryPoint = "glClearColor")] private static extern void NativeClearColor(float red, float green, float blue, float alpha);
        [DllImport(Lib, EntryPoint = "glCompileShader")] private static extern void NativeCompileShader(int shader);
        [DllImport(Lib, EntryPoint = "glCompileShaderARB")] private static extern void NativeCompileShaderARB(int shader);
        [DllImport(Lib, EntryPoint = "glCreateProgramObjectARB")] private static extern int NativeCreateProgramObjectARB();
        [DllImport(Lib, EntryPoint = "glCreateShaderObjectARB")] private static extern int NativeCreateShaderObjectARB(int type);
        [DllImport(Lib, EntryPoint = "glDeleteObjectARB")] private static extern void NativeDeleteObjectARB(int obj);
        [DllImport(Lib, EntryPoint = "glDeleteShader")] private static extern void NativeDeleteShader(int shader);
        [DllImport(Lib, EntryPoint = "glDeleteTextures")] private static extern void NativeDeleteTextures(int n, int[] textures);
        [DllImport(Lib, EntryPoint = "glDisable")] private static extern void NativeDisable(int cap);
        [DllImport(Lib, EntryPoint = "glEnable")] private static extern void NativeEnable(int cap);
        [DllImport(Lib, EntryPoint = "glEnd")] private static extern void NativeEnd();
        [DllImport(Lib, EntryPoint = "glGenTextures")] private static extern void NativeGenTextures(int n, [Out] int[] textures);
        [DllImport(Lib, EntryPoint = "glGetError")] private static extern int NativeGetError();
        [DllImport(Lib, EntryPoint = "glGetShaderiv")] private static extern void NativeGetShaderiv(int shader, int pname, [Out] int[] parameters);
        [DllImport(Lib, EntryPoint = "glGetUniformLocation")] private static extern int NativeGetUniformLocation(int program, string name);
        [DllImport(Lib, EntryPoint = "glLinkProgramARB")] private static extern void NativeLinkProgramARB(int program);
        [DllImport(Lib, EntryPoint = "glLoadIdentity")] private static extern void NativeLoadIdentity();
        [DllImport(Lib, EntryPoint = "glMatrixMode")] private static extern void NativeMatrixMode(int mode);
        [DllImport(Lib, EntryPoint = "glOrtho")] private static extern void NativeOrtho(double left, double right, double bottom, double top, double zNear, double zFar);
        [DllImport(Lib, EntryPoint = "glPointSize")] private static extern void NativePointSize(float size);
        [DllImport(Lib, EntryPoint = "glPopMatrix")] private static extern void NativePopMatrix();
        [DllImport(Lib, EntryPoint = "glPushMatrix")] private static extern void NativePushMatrix();
        [DllImport(Lib, EntryPoint = "glScalef")] private static extern void NativeScalef(float x, float y, float z);
        [DllImport(Lib, EntryPoint = "glShaderSourceARB")] private static extern void NativeShaderSourceARB(int shader, int count, string[] sources, int[] lengths);
        [DllImport(Lib, EntryPoint = "glTexCoord2f")] private static extern void NativeTexCoord2f(float s, float t);
        [DllImport(Lib, EntryPoint = "glTexEnvf")] private static extern void NativeTexEnvf(int target, int pname, float param);
        [DllImport(Lib, EntryPoint = "glTexImage1D")] private static extern void NativeTexImage1D(int target, int level, int internalFormat, int width, int border, int format, int type, float[] pixels);
        [DllImport(Lib, EntryPoint = "glTexImage2D")] private static extern void NativeTexImage2D(int target, int level, int internalFormat, int width, int height, int border, int format, int type, float[] pixels);
        [DllImport(Lib, EntryPoint = "glTexParameteri")] private static extern void NativeTexParameteri(int target, int pname, int param);
        [DllImport(Lib, EntryPoint = "glTranslatef")] private static extern void NativeTranslatef(float x, float y, float z);
        [DllImport(Lib, EntryPoint = "glUniform1f")] private static extern void NativeUniform1f(int location, float v0);
        [DllImport(Lib, EntryPoint = "glUniform1i")] private static extern void NativeUniform1i(int location, int v0);
        [DllImport(Lib, EntryPoint = "glUniform1iARB")] private static extern void NativeUniform1iARB(int location, int v0);
        [DllImport(Lib, EntryPoint = "glUniform3f")] private static extern void NativeUniform3f(int location, float v0, float v1, float v2);
        [DllImport(Lib, EntryPoint = "glUseProgramObjectARB")] private static extern void NativeUseProgramObjectARB(int program);
        [DllImport(Lib, EntryPoint = "glVertex3f")] private static extern void NativeVertex3f(float x, float y, float z);
        [DllImport(Lib, EntryPoint = "glViewport")] private static extern void NativeViewport(int x, int y, int width, int height);
        [DllImport(Lib)] private static extern void glXSwapBuffers(IntPtr display, IntPtr drawable);
    }
}
