/*
 * Builds a GLSL program through the CSGL12 wrapper from a vertex shader file and a fragment shader
 * file. Each source is read, compiled and attached, its compile status is checked, and the program
 * is then linked. Program holds the handle to bind, and Delete releases the program and both
 * shader objects.
 */
using System;
using System.IO;
using CSGL12;
using System.Windows.Forms;

namespace Visualisierung_BSP2
{
    class Shader
    {
        public int Program { get; set; }
        private int vs;
        private int fs;
        private GL gl;

        public Shader(GL _gl, String _vertexShader, String _fragmentShader)
        {
            gl = _gl;

            // Both files are opened before any GL object is created, so a missing file throws
            // before anything needs releasing.
            StreamReader reader_vs = new StreamReader(_vertexShader);
            StreamReader reader_fs = new StreamReader(_fragmentShader);

            this.Program = gl.glCreateProgramObjectARB();
            this.vs = gl.glCreateShaderObjectARB(GL.GL_VERTEX_SHADER);
            String[] shaderContentVertex = new String[1];
            shaderContentVertex[0] = reader_vs.ReadToEnd();
            reader_vs.Close();
            gl.glShaderSourceARB(vs, 1, shaderContentVertex, null);
            gl.glCompileShaderARB(vs);
            gl.glAttachObjectARB(this.Program, vs);
            ShaderError(vs);
            this.fs = gl.glCreateShaderObjectARB(GL.GL_FRAGMENT_SHADER);
            String[] shaderContentFragment = new String[1];
            shaderContentFragment[0] = reader_fs.ReadToEnd();
            reader_fs.Close();
            gl.glShaderSourceARB(fs, 1, shaderContentFragment, null);
            gl.glCompileShader(fs);
            gl.glAttachObjectARB(this.Program, fs);
            ShaderError(fs);
            gl.glLinkProgramARB(this.Program);
        }

        public void Delete()
        {
            gl.glDeleteObjectARB(this.Program);
            gl.glDeleteShader(vs);
            gl.glDeleteShader(fs);
        }

        public void ShaderError(int handle)
        {
            int[] stat = new int[2];
            gl.glGetShaderiv(handle, GL.GL_COMPILE_STATUS, stat);
            // A failed compile shows a message box naming the shader handle, but construction
            // still goes on to linking.
            if (stat[0] == 0)
            {
                MessageBox.Show("Fehler beim Compilieren des Shaders: " + handle);
            }
        }
    }
}
