/*
 * A Windows Forms OpenGL control that draws a 2D flow field from a FlowData: a quad coloured by
 * one scalar channel (optionally through a 1D transfer texture), optional streamlines, optional
 * arrow point sprites, and a legend bar. The constructor sets defaults and hooks events. When
 * OpenGL starts, FlowViewer_OpenGLStarted compiles the shaders and uploads the sprite and dummy
 * transfer textures. It then calls LoadChannelToTexture, which samples the field into four
 * textures and builds the streamline segments, creates the legends, and finally raises
 * OnLoadReady. FlowViewer_Paint renders from those textures and from linePoints, so the GL objects
 * must exist before data is painted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CSGL12;
using System.Windows.Forms;
using System.Drawing;

namespace Visualisierung_BSP2
{
    /// <summary>
    /// Signature of the OnLoadReady event, raised once all GL resources have been built.
    /// </summary>
    public delegate void LoadReadyEventHandler(object sender, EventArgs e);

    public class FlowViewer : CSGL12.CSGL12Control
    {

        /// <summary>
        /// Private backing delegate; the explicit add/remove accessors forward to it so
        /// invokeLoadReady can test it for null and call it directly.
        /// </summary>
        private LoadReadyEventHandler loadReady;
        public event LoadReadyEventHandler OnLoadReady
        {
            add
            {
                loadReady += value;
            }
            remove
            {
                loadReady -= value;
            }
        }

        //FlowData
        private FlowData fd;
        
        //Texture IDs
        private int magnitudeTexture;
        /// <summary>
        /// Texture names generated in FlowViewer_OpenGLStarted; until then they hold the int
        /// default of 0.
        /// </summary>
        private int channel1Texture;
        private int channel2Texture;
        private int directionTexture;
        private int s1Legend;
        private int s2Legend;
        private int magLegend;

        //Shader
        private Shader shader;
        /// <summary>
        /// All four programs are built in FlowViewer_OpenGLStarted and each is dereferenced during
        /// Paint.
        /// </summary>
        private Shader arrowShader;
        private Shader legendShader;
        private Shader lineShader;

        //textureData
        private List<float> magValues;
        /// <summary>
        /// One normalized sample per grid cell, in the x-major order of LoadChannelToTexture; the
        /// histogram methods read these lists.
        /// </summary>
        private List<float> s1Values;
        private List<float> s2Values;

        //LineData
        private Vec3[] linePoints;

        //Zoom
        private float zoom;

        //Translation
        public Point Translation;
        
        //Render Channel
        public bool ShowMagnitude { get; set; }
        /// <summary>
        /// Paint honours only the first true flag in the order Magnitude, Scalar1, Scalar2, both
        /// for the surface and for the legend.
        /// </summary>
        public bool ShowScalar1 { get; set; }
        public bool ShowScalar2 { get; set; }
        public bool ShowArrows { get; set; }
        public bool ShowLines { get; set; }
         
        //Transfertexture ids
        public int TransferTextureMag { get; set; }
        /// <summary>
        /// A value of -1 means no transfer texture for that channel; FlowViewer_OpenGLStarted
        /// replaces these with generated dummy ramp textures.
        /// </summary>
        public int TransferTextureS1 { get; set; }
        public int TransferTextureS2 { get; set; }

        //Texture ids
        public int SpriteTexture { get; set; }

        //ArrowColor
        public Color ArrowColor { get; set; }

        //Number of Arrows
        public int ArrowResolution { get; set; }
        /// <summary>
        /// ArrowResolution is the number of steps across [-1,1] on each axis of the arrow lattice;
        /// ArrowSize goes to the arrow shader as the sizeFactor uniform.
        /// </summary>
        public int ArrowSize { get; set; }

        //line data
        public int LineCount { get; set; }
        public int LineLength { get; set; }
        /// <summary>
        /// LineCount, LineLength and LineDT drive only the lattice-seeded mode of
        /// CreateStreamlines; Dsep and Dtest drive only the evenly spaced mode.
        /// </summary>
        public float LineDT { get; set; }
        public Color LineColor { get; set; }
        public bool LineMethod { get; set; }//0=Euler, 1=Runge-Kutta
        /// <summary>
        /// Dsep is both the step length and the cell size of the spacing grid; Dtest is the
        /// distance within which a new line point is rejected.
        /// </summary>
        public float Dsep { get; set; }
        public float Dtest { get; set; }
        public bool EvenlySpaced { get; set; }

        //Constructor
        public FlowViewer(FlowData _fd)
        {
            //init values
            Translation = new Point(0, 0);
            zoom = 1.0f;
            Dsep = 1.0f;
            // Dtest is derived once here, so with Dsep 1.0 it starts at 0.5; later changes to Dsep
            // do not update it.
            Dtest = Dsep / 2.0f;
            EvenlySpaced = false;
            LineCount = 100;
            LineLength = 30;
            LineDT = 0.01f;
            LineColor = Color.FromArgb(0, 255, 0);
            LineMethod = false;
            ArrowColor = Color.FromArgb(0, 255, 0);
            ShowMagnitude = true;
            ShowScalar2 = ShowScalar1 = ShowLines = ShowArrows = false;
            TransferTextureMag = TransferTextureS2 = TransferTextureS2 = -1;
            magValues = new List<float>();
            s1Values = new List<float>();
            s2Values = new List<float>();

            // fd may be null; Paint and the data-texture creation both check for that before using
            // it.
            fd = _fd;
            
            //Register eventhandler
            OpenGLStarted += FlowViewer_OpenGLStarted;
            // Resize only invalidates, because Paint sets the viewport from the current Width and
            // Height on every frame.
            Paint += FlowViewer_Paint;
            MouseWheel += FlowViewer_MouseWheel;
            MouseEnter += FlowViewer_MouseEnter;
            Resize += FlowViewer_Resize;
        }

        void FlowViewer_Resize(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// Taking focus on mouse enter lets the control receive MouseWheel events, which Windows
        /// Forms delivers to the focused control.
        /// </summary>
        void FlowViewer_MouseEnter(object sender, EventArgs e)
        {
            Focus();
        }

        /// <summary>
        /// Called at the end of FlowViewer_OpenGLStarted; it does nothing when no handler is
        /// attached.
        /// </summary>
        public void invokeLoadReady()
        {
            if (loadReady != null)
            {
                loadReady(this, EventArgs.Empty);
            }
        }

        void FlowViewer_MouseWheel(object sender, MouseEventArgs e)
        {
            // A negative delta (wheel toward the user) multiplies the zoom by 1.1 and a positive
            // one divides it; two notches down from 1.0 give 1.21.
            if (e.Delta < 0)
            {
                zoom *= 1.1f;
            }
            else
            {
                zoom /= 1.1f;
            }
            Invalidate();
        }

        /// <summary>
        /// Frees the four data textures and the three legend textures; the sprite and transfer
        /// textures are not part of this call.
        /// </summary>
        public void Delete()
        {
                
            GL gl = GetGL();
            gl.glDeleteTextures(7, new int[] { magnitudeTexture, channel1Texture, channel2Texture, directionTexture, s1Legend, s2Legend, magLegend }); 
        }

        /// <summary>
        /// Two passes: the field in centred orthographic units with pan and zoom applied, then the
        /// legend in pixel units. The whole frame is skipped while fd is null.
        /// </summary>
        void FlowViewer_Paint(object sender, PaintEventArgs e)
        {
            if (fd != null && magnitudeTexture!=-1)
            {
                GL gl = GetGL();


                gl.glViewport(0, 0, Width, Height);
                gl.glClearColor(0, 0, 0, 1);
                gl.glClear(GL.GL_COLOR_BUFFER_BIT | GL.GL_DEPTH_BUFFER_BIT);


                gl.glEnable(GL.GL_TEXTURE_2D);
                gl.glMatrixMode(GL.GL_PROJECTION);
                gl.glLoadIdentity();
                
                // Height over Width keeps the x range at [-1,1] and stretches y to match the
                // window; an 800x400 window gives y in [-0.5,0.5]. Depths -1 and -0.5 lie inside
                // the 0.01..100 clip range.
                double aspect = (float)Height / Width;
                gl.glOrtho(-1, 1, -aspect, aspect, 0.01f, 100);

                // Saves the projection so that the pop after the field pass restores it before the
                // legend pass replaces it.
                gl.glPushMatrix();

                gl.glMatrixMode(GL.GL_MODELVIEW);
                gl.glLoadIdentity();

                // Translation is in pixels and is divided by 500 into view units. Y is negated
                // because screen y grows downward; (250,100) shifts by (0.5,-0.2).
                gl.glTranslatef(Translation.X / 500.0f, -Translation.Y / 500.0f, 0.0f);
                gl.glScalef(zoom, zoom, 1.0f);


                gl.glPushMatrix();
                    gl.glUseProgramObjectARB(shader.Program);

                    gl.glActiveTexture(GL.GL_TEXTURE0);

                    // useColor=1 tells the surface shader to sample the bound scalar texture; the
                    // else branch below binds texture 0 and sets it to 0 when no channel is
                    // selected.
                    gl.glUniform1i(gl.glGetUniformLocation(shader.Program, "useColor"), 1);
                    //Selecting texture
                    if (ShowMagnitude)
                    {
                        gl.glBindTexture(GL.GL_TEXTURE_2D, magnitudeTexture);
                    }
                    else if (ShowScalar1)
                    {
                        gl.glBindTexture(GL.GL_TEXTURE_2D, channel1Texture);
                    }
                    else if (ShowScalar2)
                    {
                        gl.glBindTexture(GL.GL_TEXTURE_2D, channel2Texture);
                    }
                    else //everything turned off
                    {
                        gl.glBindTexture(GL.GL_TEXTURE_2D, 0);
                        gl.glUniform1i(gl.glGetUniformLocation(shader.Program, "useColor"), 0);
                    }


                    //load color texture in layer 0
                    int ColorLayer = gl.glGetUniformLocation(shader.Program, "colorLayer");
                    // The scalar texture was bound while unit 0 was active, so the colorLayer
                    // sampler reads unit 0.
                    gl.glUniform1iARB(ColorLayer, 0);

                    //using transfertexture?
                    int transfertextureid = -1;
                    // The transfer texture follows the same priority as the scalar choice. When
                    // none applies, unit 1 is left with whatever was bound to it earlier.
                    if (ShowMagnitude && TransferTextureMag != -1)
                    {
                        transfertextureid = TransferTextureMag;
                    }
                    else if (ShowScalar1 && TransferTextureS1 != -1)
                    {
                        transfertextureid = TransferTextureS1;
                    }
                    else if (ShowScalar2 && TransferTextureS2 != -1)
                    {
                        transfertextureid = TransferTextureS2;
                    }
                    if (transfertextureid != -1)
                    {
                        gl.glActiveTexture(GL.GL_TEXTURE1);
                        gl.glBindTexture(GL.GL_TEXTURE_1D, transfertextureid);
                        gl.glUniform1iARB(gl.glGetUniformLocation(shader.Program, "transferTexture"), 1);
                    }



                    //draw surface
                    float aspectRatio = (float)fd.Geometry.DimX / fd.Geometry.DimY;
                    gl.glBegin(GL.GL_QUADS);
                    // The textures are uploaded with width DimY and height DimX, so t runs along
                    // grid x and s along grid y. These corners put grid x left to right and grid y
                    // top to bottom, e.g. screen top (y=1) has s=0, the MinY row.
                    gl.glTexCoord2f(1.0f, 0.0f);
                    gl.glVertex3f(-aspectRatio, -1, -1.0f);

                    gl.glTexCoord2f(1.0f, 1.0f);
                    gl.glVertex3f(aspectRatio, -1, -1.0f);

                    gl.glTexCoord2f(0.0f, 1.0f);
                    gl.glVertex3f(aspectRatio, 1, -1.0f);

                    gl.glTexCoord2f(0.0f, 0.0f);
                    gl.glVertex3f(-aspectRatio, 1, -1.0f);
                    gl.glEnd();

                    if (ShowLines)
                    {
                        // Lines use their own shader with a flat colour converted from 0..255
                        // bytes to 0..1 floats.
                        gl.glUseProgramObjectARB(lineShader.Program);
                        gl.glUniform3f(gl.glGetUniformLocation(lineShader.Program, "color"), LineColor.R / 255.0f, LineColor.G / 255.0f, LineColor.B / 255.0f);

                        gl.glBegin(GL.GL_LINES);
                        // linePoints holds segment endpoint pairs, and CreateStreamlines always
                        // appends two points at a time, so the length is even.
                        for (int i = 0; i < linePoints.Length; i += 2)
                        {

                            // x is scaled by aspectRatio and y negated to match the surface quad,
                            // on which MinY is at the top.
                            gl.glVertex3f(linePoints[i][0] * aspectRatio, -linePoints[i][1], -0.5f);
                            gl.glVertex3f(linePoints[i + 1][0] * aspectRatio, -linePoints[i + 1][1], -0.5f);
                        }
                        gl.glEnd();
                    }

                    if (ShowArrows)
                    {

                        // Alpha blending lets the transparent parts of the arrow sprite show the
                        // surface beneath.
                        gl.glEnable(GL.GL_BLEND);
                        gl.glBlendFunc(GL.GL_SRC_ALPHA, GL.GL_ONE_MINUS_SRC_ALPHA);
                        
                        
                        gl.glUseProgramObjectARB(arrowShader.Program);

                        gl.glActiveTexture(GL.GL_TEXTURE0);
                        gl.glBindTexture(GL.GL_TEXTURE_2D, SpriteTexture);


                        // Point sprites with COORD_REPLACE give each point texture coordinates
                        // spanning 0..1 across its square on the sprite unit.
                        // VERTEX_PROGRAM_POINT_SIZE lets the arrow vertex shader set the point
                        // size.
                        gl.glEnable(GL.GL_POINT_SPRITE);
                        gl.glEnable(GL.GL_VERTEX_PROGRAM_POINT_SIZE);
                        gl.glTexEnvf(GL.GL_POINT_SPRITE,GL.GL_COORD_REPLACE,1.0f);

                        gl.glPointSize(5);
                        // Unit 1 holds the direction texture and unit 2 the magnitude texture; the
                        // sampler uniforms below are set to these unit numbers.
                        gl.glActiveTexture(GL.GL_TEXTURE1);
                        gl.glBindTexture(GL.GL_TEXTURE_2D, directionTexture);


                        gl.glActiveTexture(GL.GL_TEXTURE2);
                        gl.glBindTexture(GL.GL_TEXTURE_2D, magnitudeTexture);

                        int arrowSpriteLoc = gl.glGetUniformLocation(arrowShader.Program, "spriteTexture");
                        gl.glUniform1iARB(arrowSpriteLoc, 0);

                        int arrowdirLoc = gl.glGetUniformLocation(arrowShader.Program, "directionTexture");
                        gl.glUniform1iARB(arrowdirLoc, 1);

                        int arrowmagLoc = gl.glGetUniformLocation(arrowShader.Program, "magnitudeTexture");
                        gl.glUniform1iARB(arrowmagLoc, 2);

                        gl.glUniform1f(gl.glGetUniformLocation(arrowShader.Program, "sizeFactor"), ArrowSize);
                        gl.glUniform3f(gl.glGetUniformLocation(arrowShader.Program, "color"), ArrowColor.R / 255.0f, ArrowColor.G / 255.0f, ArrowColor.B / 255.0f);
                        gl.glBegin(GL.GL_POINTS);

                            // The step is 2/ArrowResolution, so a value of 10 gives 0.2 and about
                            // 11 arrows per axis; float accumulation can drop the last one. Each
                            // point's texcoord maps [-1,1] to [0,1] for the shader's lookups.
                            for (float x = -1.0f; x <= 1.0f; x += 2.0f / ArrowResolution)
                            {
                                for (float y = -1.0f; y <= 1.0f; y += 2.0f / ArrowResolution)
                                {

                                    gl.glTexCoord2f((x + 1.0f) / 2.0f, (y + 1.0f) / 2.0f);
                                    gl.glVertex3f(x*aspectRatio, y, -1.0f);

                                }
                            }
                        gl.glEnd();
                        
                       
                        // Point-sprite and blend state are switched off again so the next frame's
                        // surface and lines start from plain state.
                        gl.glDisable(GL.GL_POINT_SPRITE);
                        gl.glDisable(GL.GL_VERTEX_PROGRAM_POINT_SIZE);
                        gl.glDisable(GL.GL_BLEND);
                        gl.glTexEnvf(GL.GL_POINT_SPRITE, GL.GL_COORD_REPLACE, 0.0f);
                    }

                // Pops the modelview pushed before the surface, then the projection saved after
                // the field's glOrtho.
                gl.glPopMatrix();
                gl.glMatrixMode(GL.GL_PROJECTION);
                gl.glPopMatrix();
                

                
                // The legend is drawn only when a scalar channel is shown, since only those have
                // legend textures.
                if (ShowMagnitude || ShowScalar1 || ShowScalar2)
                {
                    gl.glMatrixMode(GL.GL_PROJECTION);
                    gl.glLoadIdentity();
                    // Pixel coordinates with the origin at the top left and y growing downward,
                    // matching the bitmap layout of the legend textures.
                    gl.glOrtho(0,Width,Height,0,0.01f,100.0f);

                    gl.glPushMatrix();

                    gl.glMatrixMode(GL.GL_MODELVIEW);
                    gl.glLoadIdentity();

                    gl.glPushMatrix();

                    gl.glEnable(GL.GL_BLEND);
                    gl.glBlendFunc(GL.GL_SRC_ALPHA, GL.GL_ONE_MINUS_SRC_ALPHA);

                    gl.glUseProgramObjectARB(legendShader.Program);

                    gl.glActiveTexture(GL.GL_TEXTURE0);

                    if (ShowMagnitude)
                    {
                        gl.glBindTexture(GL.GL_TEXTURE_2D, magLegend);
                    }
                    else if (ShowScalar1)
                    {
                        gl.glBindTexture(GL.GL_TEXTURE_2D, s1Legend);
                    }
                    else if (ShowScalar2)
                    {
                        gl.glBindTexture(GL.GL_TEXTURE_2D, s2Legend);
                    }
                    gl.glUniform1iARB(gl.glGetUniformLocation(legendShader.Program, "legendTexture"), 0);

                    // An 85x200 pixel quad, 15 px from the right and top edges. It matches the
                    // 85x200 legend bitmap so texels map one to one, and t=0 (the bitmap's top
                    // row) lands at y=15.
                    gl.glBegin(GL.GL_QUADS);

                        gl.glTexCoord2f(0.0f, 0.0f);
                        gl.glVertex3f(Width-100.0f, 15.0f, -1.0f);

                        gl.glTexCoord2f(1.0f, 0.0f);
                        gl.glVertex3f(Width - 15.0f, 15.0f, -1.0f);

                        gl.glTexCoord2f(1.0f, 1.0f);
                        gl.glVertex3f(Width - 15.0f, 215.0f, -1.0f);

                        gl.glTexCoord2f(0.0f, 1.0f);
                        gl.glVertex3f(Width - 100.0f, 215.0f, -1.0f);
                    
                    gl.glEnd();

                    gl.glPopMatrix();

                    gl.glMatrixMode(GL.GL_PROJECTION);
                    gl.glPopMatrix();

                    gl.glDisable(GL.GL_BLEND);
                }

                // Checked once per frame before the swap; glGetError reports one recorded error
                // per call, so further errors wait for the next frame.
                printGLerror();
                // Shows the finished back buffer on the control's device context.
                gl.wglSwapBuffers(GetHDC());
            }
        }

        /// <summary>
        /// Reads one OpenGL error code and writes a readable message to the console; 0 means no
        /// error and prints nothing.
        /// </summary>
        private void printGLerror()
        {
            GL gl = GetGL();
            //OpenGL errorMessage
            int error = gl.glGetError();
            if (error != 0)
            {
                switch (error)
                {
                    case 0x0500: Console.WriteLine("GL: enum argument out of range."); break;
                    case 0x0501: Console.WriteLine("GL: Numeric argument out of range."); break;
                    case 0x0502: Console.WriteLine("GL: Operation illegal in current state."); break;
                    case 0x0506: Console.WriteLine("GL: Framebuffer object is not complete."); break;
                    case 0x0505: Console.WriteLine("GL: Not enough memory left to execute command."); break;
                    case 0x0504: Console.WriteLine("GL: stack underflow."); break;
                    case 0x0503: Console.WriteLine("GL: stack overflow."); break;
                    default: Console.WriteLine("GL: Unknown error."); break;
                }
            }
        }

        /// <summary>
        /// The order matters. Shaders and textures must exist before Paint uses them, the data
        /// textures need their IDs before LoadChannelToTexture fills them, and OnLoadReady is
        /// raised last so listeners see complete state.
        /// </summary>
        void FlowViewer_OpenGLStarted(CSGL12.CSGL12Control sender)
        {
            GL gl = GetGL();

            /**
             * LOAD SHADER
             */
            shader = new Shader(gl, "shader\\vertex.vert", "shader\\fragment.frag");
            arrowShader = new Shader(gl, "shader\\arrowVertex.vert", "shader\\arrowFragment.frag");
            legendShader = new Shader(gl, "shader\\legendVertex.vert", "shader\\legendFragment.frag");
            lineShader = new Shader(gl, "shader\\lineVertex.vert", "shader\\lineFragment.frag");

            /**
             * LOAD SPRITE
             */
            Bitmap img = new Bitmap(Visualisierung_BSP2.Properties.Resources.arrow);
            float[] pixleData = new float[img.Width*img.Height*4];
            for (int i = 0; i < img.Width * img.Height; i++)
            {
                Color c = img.GetPixel(i % img.Width, i / img.Width);
                pixleData[i * 4] = c.R / 255.0f;
                pixleData[i * 4 + 1] = c.G / 255.0f;
                pixleData[i * 4 + 2] = c.B / 255.0f;
                pixleData[i * 4 + 3] = c.A / 255.0f;
            }

            int[] tempIds = new int[1];
            gl.glGenTextures(1, tempIds);
            SpriteTexture = tempIds[0];
            gl.glBindTexture(GL.GL_TEXTURE_2D, SpriteTexture);
            gl.glTexImage2D(GL.GL_TEXTURE_2D, 0, GL.GL_RGBA, img.Width, img.Height, 0, GL.GL_RGBA, GL.GL_FLOAT, pixleData);
            gl.glTexParameteri(GL.GL_TEXTURE_2D, GL.GL_TEXTURE_MAG_FILTER, GL.GL_LINEAR);
            gl.glTexParameteri(GL.GL_TEXTURE_2D, GL.GL_TEXTURE_MIN_FILTER, GL.GL_LINEAR);
            gl.glTexParameteri(GL.GL_TEXTURE_2D, GL.GL_TEXTURE_WRAP_R, GL.GL_CLAMP);
            gl.glTexParameteri(GL.GL_TEXTURE_2D, GL.GL_TEXTURE_WRAP_S, GL.GL_CLAMP);
            gl.glTexParameteri(GL.GL_TEXTURE_2D, GL.GL_TEXTURE_WRAP_T, GL.GL_CLAMP);
   

            /**
             * ADD DUMMY TRANSFERTEXTURES
             */
            float[] dummyTexel = new float[256 * 3];
            for (int i = 0; i < 256; i++)
            {
                dummyTexel[i * 3] = i / 256.0f;
                dummyTexel[i * 3 + 1] = 0;
                dummyTexel[i * 3 + 2] = 0;
            }

            tempIds = new int[1];
            gl.glGenTextures(1, tempIds);
            TransferTextureMag = tempIds[0];
            gl.glBindTexture(GL.GL_TEXTURE_1D, TransferTextureMag);
            // Each transfer texture is a 256-texel RGB 1D texture clamped at the edges, so lookups
            // at exactly 0 or 1 stay on the end colours.
            gl.glTexImage1D(GL.GL_TEXTURE_1D, 0, GL.GL_RGB, 256, 0, GL.GL_RGB, GL.GL_FLOAT, dummyTexel);
            gl.glTexParameteri(GL.GL_TEXTURE_1D, GL.GL_TEXTURE_MAG_FILTER, GL.GL_LINEAR);
            gl.glTexParameteri(GL.GL_TEXTURE_1D, GL.GL_TEXTURE_MIN_FILTER, GL.GL_LINEAR);
            gl.glTexParameteri(GL.GL_TEXTURE_1D, GL.GL_TEXTURE_WRAP_S, GL.GL_CLAMP_TO_EDGE);

            tempIds = new int[1];
            gl.glGenTextures(1, tempIds);
            TransferTextureS1 = tempIds[0];
            gl.glBindTexture(GL.GL_TEXTURE_1D, TransferTextureS1);
            gl.glTexImage1D(GL.GL_TEXTURE_1D, 0, GL.GL_RGB, 256, 0, GL.GL_RGB, GL.GL_FLOAT, dummyTexel);
            gl.glTexParameteri(GL.GL_TEXTURE_1D, GL.GL_TEXTURE_MAG_FILTER, GL.GL_LINEAR);
            gl.glTexParameteri(GL.GL_TEXTURE_1D, GL.GL_TEXTURE_MIN_FILTER, GL.GL_LINEAR);
            gl.glTexParameteri(GL.GL_TEXTURE_1D, GL.GL_TEXTURE_WRAP_S, GL.GL_CLAMP_TO_EDGE);

            tempIds = new int[1];
            gl.glGenTextures(1, tempIds);
            TransferTextureS2 = tempIds[0];
            gl.glBindTexture(GL.GL_TEXTURE_1D, TransferTextureS2);
            gl.glTexImage1D(GL.GL_TEXTURE_1D, 0, GL.GL_RGB, 256, 0, GL.GL_RGB, GL.GL_FLOAT, dummyTexel);
            gl.glTexParameteri(GL.GL_TEXTURE_1D, GL.GL_TEXTURE_MAG_FILTER, GL.GL_LINEAR);
            gl.glTexParameteri(GL.GL_TEXTURE_1D, GL.GL_TEXTURE_MIN_FILTER, GL.GL_LINEAR);
            gl.glTexParameteri(GL.GL_TEXTURE_1D, GL.GL_TEXTURE_WRAP_S, GL.GL_CLAMP_TO_EDGE);


            /**
             * CREATE TEXTURES
             */
            if (fd != null)
            {
                // All four data textures get IDs in one call, and LoadChannelToTexture fills them
                // straight after.
                int[] textureIds = new int[4];
                gl.glGenTextures(4, textureIds);
                magnitudeTexture = textureIds[0];
                channel1Texture = textureIds[1];
                channel2Texture = textureIds[2];
                directionTexture = textureIds[3];
                LoadChannelToTexture();
            }

            /**
             * LOAD LEGENDTEXTURES
             */

            tempIds = new int[3];
            gl.glGenTextures(3, tempIds);
            s1Legend = tempIds[0];
            s2Legend = tempIds[1];
            magLegend = tempIds[2];

            // Legends start with no transfer function, which draws a plain white bar. Channels 3,
            // 4 and 7 select the s1, s2 and magnitude legend textures inside CreateLegendTexture.
            CreateLegendTexture(3, null);
            CreateLegendTexture(4, null);
            CreateLegendTexture(7, null);

            // Raised only after every texture and the streamlines exist.
            invokeLoadReady();
        }


        /// <summary>
        /// Bins each normalized magnitude into one of _classCount classes with
        /// Math.Round(value*(count-1)). Values must lie in [0,1] and _classCount must be at least
        /// 1, or the index leaves the array. With 10 classes, 0.47 gives round(4.23)=4 and 1.0
        /// gives 9. .NET rounds halves to even, so 0.5 gives 4.5, which lands in class 4.
        /// </summary>
        public int[] GetMagHistogram(int _classCount)
        {
            int[] classes = new int[_classCount];
            for (int i = 0; i < _classCount; i++)
            {
                classes[i] = 0;
            }

            for (int i = 0; i < magValues.Count; i++)
            {
                int id = (int)Math.Round(magValues[i] * (_classCount - 1));

                classes[id]++;
            }

            return classes;
        }

        /// <summary>
        /// Same binning as GetMagHistogram, applied to the normalized scalar-1 samples.
        /// </summary>
        public int[] GetS1Histogram(int _classCount)
        {
            int[] classes = new int[_classCount];
            for (int i = 0; i < _classCount; i++)
            {
                classes[i] = 0;
            }

            for (int i = 0; i < s1Values.Count; i++)
            {
                int id = (int)Math.Round(s1Values[i] * (_classCount - 1));

                classes[id]++;
            }

            return classes;
        }

        /// <summary>
        /// Same binning as GetMagHistogram, applied to the normalized scalar-2 samples.
        /// </summary>
        public int[] GetS2Histogram(int _classCount)
        {
            int[] classes = new int[_classCount];
            for (int i = 0; i < _classCount; i++)
            {
                classes[i] = 0;
            }

            for (int i = 0; i < s2Values.Count; i++)
            {
                int id = (int)Math.Round(s2Values[i] * (_classCount - 1));

                classes[id]++;
            }

            return classes;
        }

        /// <summary>
        /// Samples the field once per grid cell, stores normalized scalars and a packed direction
        /// per texel, builds the streamlines, and uploads all four textures. The texture IDs must
        /// already be generated.
        /// </summary>
        private void LoadChannelToTexture()
        {
            GL gl = GetGL();


            float[] magData = new float[fd.Geometry.DimX * fd.Geometry.DimY];
            float[] channel1Data = new float[fd.Geometry.DimX * fd.Geometry.DimY];
            float[] channel2Data = new float[fd.Geometry.DimX * fd.Geometry.DimY];
            float[] directionData = new float[fd.Geometry.DimX * fd.Geometry.DimY * 3];

            // The sample spacing is the domain size over the cell count; with SizeX 10 and DimX
            // 100 the samples fall at MinX + 0.1x for x 0..99, so the last sample is one step
            // short of MaxX.
            float cellWidth = fd.Geometry.SizeX / fd.Geometry.DimX;
            float cellHeight = fd.Geometry.SizeY / fd.Geometry.DimY;

            for (int x = 0; x < fd.Geometry.DimX; x++)
            {
                for (int y = 0; y < fd.Geometry.DimY; y++)
                {

                    int[] verts = new int[4];
                    float[] weights = new float[4];

                    // The index is x-major (x*DimY + y), so each texture row of width DimY holds
                    // one grid x.
                    int index = x * fd.Geometry.DimY + y;

                    // getInterpolationAt fills verts and weights for this position once; every
                    // channel lookup below reuses them.
                    fd.Geometry.getInterpolationAt(new Vec3(fd.Geometry.MinX + x * cellWidth, fd.Geometry.MinY + y * cellHeight), verts, weights);

                    // Channel 7 feeds the magnitude texture and channels 3 and 4 feed the two
                    // scalar textures, each passed through that channel's normalizeValue.
                    magData[index] = fd.getChannel(7).normalizeValue(fd.getChannel(7).getValue(verts, weights));
                    channel1Data[index] = fd.getChannel(3).normalizeValue(fd.getChannel(3).getValue(verts, weights));
                    channel2Data[index] = fd.getChannel(4).normalizeValue(fd.getChannel(4).getValue(verts, weights));

                    // These copies back the histogram methods, in the same order as the texels.
                    magValues.Add(magData[index]);
                    s1Values.Add(channel1Data[index]);
                    s2Values.Add(channel2Data[index]);


                    // Channels 0 and 1 give the vector. After normalizing, each component is moved
                    // from [-1,1] into [0,1] for storage, so (0.6,-0.8) is stored as (0.8,0.1).
                    Vec3 dirVec = new Vec3(fd.getChannel(0).getValue(verts, weights), fd.getChannel(1).getValue(verts, weights), 0);
                    dirVec.Normalize();

                    directionData[index * 3] = (dirVec[0] + 1.0f) / 2.0f;
                    directionData[index * 3 + 1] = (dirVec[1] + 1.0f) / 2.0f;
                    directionData[index * 3 + 2] = dirVec[2];
                }
            }

            // The streamlines are built here from the current line settings; CreateStreamlines is
            // public so a caller can rebuild them after changing those settings.
            CreateStreamlines();


                  
            
            gl.glBindTexture(GL.GL_TEXTURE_2D, magnitudeTexture);
            // Width DimY and height DimX match the x-major index; each luminance texel is one
            // float.
            gl.glTexImage2D(GL.GL_TEXTURE_2D, 0, GL.GL_LUMINANCE, fd.Geometry.DimY, fd.Geometry.DimX, 0, GL.GL_LUMINANCE, GL.GL_FLOAT, magData);
            gl.glTexParameteri(GL.GL_TEXTURE_2D, GL.GL_TEXTURE_MAG_FILTER,GL.GL_LINEAR);
            gl.glTexParameteri(GL.GL_TEXTURE_2D, GL.GL_TEXTURE_MIN_FILTER,GL.GL_LINEAR);
            gl.glTexParameteri(GL.GL_TEXTURE_2D, GL.GL_TEXTURE_WRAP_S, GL.GL_CLAMP_TO_EDGE);
            gl.glTexParameteri(GL.GL_TEXTURE_2D, GL.GL_TEXTURE_WRAP_T, GL.GL_CLAMP_TO_EDGE);

            gl.glBindTexture(GL.GL_TEXTURE_2D, channel1Texture);
            gl.glTexImage2D(GL.GL_TEXTURE_2D, 0, GL.GL_LUMINANCE, fd.Geometry.DimY, fd.Geometry.DimX, 0, GL.GL_LUMINANCE, GL.GL_FLOAT, channel1Data);
            gl.glTexParameteri(GL.GL_TEXTURE_2D, GL.GL_TEXTURE_MAG_FILTER, GL.GL_LINEAR);
            gl.glTexParameteri(GL.GL_TEXTURE_2D, GL.GL_TEXTURE_MIN_FILTER,GL.GL_LINEAR);
            gl.glTexParameteri(GL.GL_TEXTURE_2D, GL.GL_TEXTURE_WRAP_S, GL.GL_CLAMP_TO_EDGE);
            gl.glTexParameteri(GL.GL_TEXTURE_2D, GL.GL_TEXTURE_WRAP_T, GL.GL_CLAMP_TO_EDGE);

            gl.glBindTexture(GL.GL_TEXTURE_2D, channel2Texture);
            gl.glTexImage2D(GL.GL_TEXTURE_2D, 0, GL.GL_LUMINANCE, fd.Geometry.DimY, fd.Geometry.DimX, 0, GL.GL_LUMINANCE, GL.GL_FLOAT, channel2Data);
            gl.glTexParameteri(GL.GL_TEXTURE_2D, GL.GL_TEXTURE_MAG_FILTER, GL.GL_LINEAR);
            gl.glTexParameteri(GL.GL_TEXTURE_2D, GL.GL_TEXTURE_MIN_FILTER,GL.GL_LINEAR);
            gl.glTexParameteri(GL.GL_TEXTURE_2D, GL.GL_TEXTURE_WRAP_S, GL.GL_CLAMP_TO_EDGE);
            gl.glTexParameteri(GL.GL_TEXTURE_2D, GL.GL_TEXTURE_WRAP_T, GL.GL_CLAMP_TO_EDGE);

            gl.glBindTexture(GL.GL_TEXTURE_2D, directionTexture);
            // The packed direction uses three floats per texel, in the same layout as the scalar
            // textures.
            gl.glTexImage2D(GL.GL_TEXTURE_2D, 0, GL.GL_RGB, fd.Geometry.DimY, fd.Geometry.DimX, 0, GL.GL_RGB, GL.GL_FLOAT, directionData);
            gl.glTexParameteri(GL.GL_TEXTURE_2D, GL.GL_TEXTURE_MAG_FILTER, GL.GL_LINEAR);
            gl.glTexParameteri(GL.GL_TEXTURE_2D, GL.GL_TEXTURE_MIN_FILTER, GL.GL_LINEAR);
            gl.glTexParameteri(GL.GL_TEXTURE_2D, GL.GL_TEXTURE_WRAP_S, GL.GL_CLAMP_TO_EDGE);
            gl.glTexParameteri(GL.GL_TEXTURE_2D, GL.GL_TEXTURE_WRAP_T, GL.GL_CLAMP_TO_EDGE);


            Console.WriteLine("READY WITH LOADING");
        }

        /// <summary>
        /// Multiplies the zoom by 1.2 without invalidating, so the caller has to trigger a repaint.
        /// </summary>
        public void ZoomIn()
        {
            zoom *= 1.2f;
        }

        /// <summary>
        /// Divides the zoom by 1.2; like ZoomIn it does not repaint.
        /// </summary>
        public void ZoomOut()
        {
            zoom /= 1.2f;
        }
       
        /// <summary>
        /// Column of the spacing grid for an x coordinate, with cells _dsep wide starting at MinX.
        /// The int cast truncates toward zero, so x half a cell left of MinX still gives 0.
        /// </summary>
        private int GetGridX(float _x, float _dsep)
        {
            return (int)((_x - fd.Geometry.MinX) / _dsep);
        }

        /// <summary>
        /// Row of the spacing grid for a y coordinate, computed the same way as GetGridX.
        /// </summary>
        private int GetGridY(float _y, float _dsep)
        {
            return (int)((_y - fd.Geometry.MinY) / _dsep);
        }

        /// <summary>
        /// A midpoint (second-order) step: it takes a half step along the vector at _point, samples
        /// the vector there, then takes the full step from _point along that midpoint vector.
        /// _direction false reverses the field, and _normalized makes each step exactly _length
        /// long. Example: at (0,0) with a unit vector (1,0) and length 1, mid is (0.5,0); a vector
        /// (0,1) there gives (0,1).
        /// </summary>
        private Vec3 IntegrateRungeKutta(Vec3 _point, float _length, bool _direction, bool _normalized)
        {
            float hx, hy;
            if (_direction)
            {
                hx = fd.getChannel(0).getValue(_point);
                hy = fd.getChannel(1).getValue(_point);
            }
            else
            {
                hx = -fd.getChannel(0).getValue(_point);
                hy = -fd.getChannel(1).getValue(_point);
            }

            if (_normalized)
            {
                float d = (float)Math.Sqrt(hx * hx + hy * hy);
                hx /= d;
                hy /= d;
            }

            Vec3 mid = _point + new Vec3(hx * (_length / 2.0f), hy * (_length / 2.0f));

            Vec3 newPoint;
            if (mid[0] >= fd.Geometry.MinX && mid[0] <= fd.Geometry.MaxX &&
               mid[1] >= fd.Geometry.MinY && mid[1] <= fd.Geometry.MaxY)
            {
                float hx2, hy2;
                if (_direction)
                {
                    hx2 = fd.getChannel(0).getValue(mid);
                    hy2 = fd.getChannel(1).getValue(mid);
                }
                else
                {
                    hx2 = -fd.getChannel(0).getValue(mid);
                    hy2 = -fd.getChannel(1).getValue(mid);
                }

                if (_normalized)
                {
                    float d = (float)Math.Sqrt(hx2 * hx2 + hy2 * hy2);
                    hx2 /= d;
                    hy2 /= d;
                }

                newPoint = _point + new Vec3(hx2 * _length, hy2 * _length);
            }
            else
            {
                // When the midpoint leaves the domain the point does not move, and the caller's
                // checks then end the line.
                newPoint = new Vec3(_point[0], _point[1], _point[2]);
            }
            // z=1 marks an integrated point; TestGrid ignores stored points whose z is 0 unless
            // _testseed is set.
            newPoint[2] = 1f;
            return newPoint;
        }

        /// <summary>
        /// A single forward step along the vector sampled at _point, with the same reversal and
        /// normalization options as IntegrateRungeKutta. It does no bounds check, so callers test
        /// the result.
        /// </summary>
        private Vec3 IntegrateEuler(Vec3 _point, float _length, bool _direction, bool _normalized)
        {
            float hx, hy;
            if (_direction)
            {
                hx = fd.getChannel(0).getValue(_point);
                hy = fd.getChannel(1).getValue(_point);
            }
            else
            {
                hx = -fd.getChannel(0).getValue(_point);
                hy = -fd.getChannel(1).getValue(_point);
            }

            if (_normalized)
            {
                float d = (float)Math.Sqrt(hx * hx + hy * hy);
                hx /= d;
                hy /= d;
            }

            Vec3 newPoint = _point + new Vec3(hx * _length, hy * _length);

            newPoint[2] = 1f;
            return newPoint;
        }

        /// <summary>
        /// True means the point is blocked: outside the grid, or within _dtest of a stored point in
        /// its own cell or the eight around it, measured with Length2D of the offset. Checking only
        /// neighbours is enough only while the threshold does not exceed one cell (Dsep).
        /// </summary>
        private bool TestGrid(List<Vec3>[,] _grid, Vec3 _point, float _dsep, float _dtest, bool _testseed)
        {
            int i = GetGridX(_point[0], _dsep);
            int j = GetGridY(_point[1], _dsep);
            // Points off the grid count as blocked, which is what stops evenly spaced lines at the
            // border. So does a NaN point (a step from a zero vector), whose cell index is not
            // negative on every processor.
            if (i < 0 || i >= _grid.GetLength(0) || float.IsNaN(_point[0]))
            {
                return true;
            }

            if (j < 0 || j >= _grid.GetLength(1))
            {
                return true;
            }

            // Scans the 3x3 block of cells around the point, skipping neighbours outside the grid.
            for (int x = -1; x <= 1; x++)
            {
                if (i + x < _grid.GetLength(0) && i + x >= 0)
                {
                    for (int y = -1; y <= 1; y++)
                    {
                        if (j + y < _grid.GetLength(1) && j + y >= 0)
                        {
                            foreach (Vec3 point in _grid[i + x, j + y])
                            {
                                // Stored points with z 0 (seeds not yet marked) are ignored unless
                                // _testseed is set.
                                if (point[2] != 0 || _testseed)
                                {
                                    Vec3 d = point - _point;
                                    if (d.Length2D() < _dtest)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Fills linePoints with segment endpoint pairs in [-1,1] domain coordinates. With
        /// EvenlySpaced it grows lines from a seed queue with spacing checks; otherwise it
        /// integrates a fixed number of steps from a square lattice of seeds.
        /// </summary>
        public void CreateStreamlines()
        {
            // Lattice side for the non-even mode: 100 lines give 10, and 50 give 7, so seeds with
            // i beyond 48 start a further row.
            int linecount2 = (int)Math.Sqrt(LineCount);
            List<Vec3> points= new List<Vec3>();
            if (EvenlySpaced)
            {
                // Ceiling makes the grid cover the whole domain; SizeX 10 with Dsep 3 gives 4
                // columns, which reach past MaxX.
                int gridSizeX = (int)Math.Ceiling(fd.Geometry.SizeX / Dsep);
                int gridSizeY = (int)Math.Ceiling(fd.Geometry.SizeY / Dsep);

                List<Vec3>[,] grid = new List<Vec3>[gridSizeX, gridSizeY];
                for (int i = 0; i < gridSizeX; i++)
                {
                    for (int j = 0; j < gridSizeY; j++)
                    {
                        grid[i, j] = new List<Vec3>();
                    }
                }

                // The first seed is the domain centre, with z 0 so it is not yet a blocker.
                Vec3 seed = new Vec3(fd.Geometry.MinX + fd.Geometry.SizeX / 2.0f, fd.Geometry.MinY + fd.Geometry.SizeY / 2.0f, 0);
                // One list per streamline holding its seed and every accepted point; the seed
                // search walks these in order.
                List<List<Vec3>> seedPoints = new List<List<Vec3>>();
                bool allSeedTested = false;
                int curSeedIndex = 0;
                int nextSeedIndex = 0;

                while (!allSeedTested)
                {
                    seedPoints.Add(new List<Vec3>());
                    seedPoints[seedPoints.Count - 1].Add(seed);
                    grid[GetGridX(seed[0], Dsep), GetGridY(seed[1], Dsep)].Add(seed);

                    Vec3 curPoint = seed;
                    Vec3 revPoint = seed;

                    bool curEnded = false;
                    bool revEnded = false;



                    // Forward and backward steps alternate one at a time until both ends are
                    // blocked or leave the domain.
                    while (!curEnded || !revEnded)
                    {
                        if (!curEnded)
                        {
                            Vec3 nextPoint;
                            if (LineMethod)
                            {
                                // Normalized steps of length Dsep keep point spacing even
                                // regardless of flow speed.
                                nextPoint = IntegrateRungeKutta(curPoint, Dsep, true, true);
                            }
                            else
                            {
                                nextPoint = IntegrateEuler(curPoint, Dsep, true, true);
                            }

                            // A step is accepted only inside the grid and farther than Dtest from
                            // every marked point in the surrounding cells.
                            if (!TestGrid(grid, nextPoint, Dsep, Dtest, false))
                            {
                                // Each accepted step becomes one segment, from the previous point
                                // to the new one.
                                points.Add(curPoint);
                                points.Add(nextPoint);

                                grid[GetGridX(nextPoint[0], Dsep), GetGridY(nextPoint[1], Dsep)].Add(nextPoint);
                                seedPoints[seedPoints.Count - 1].Add(nextPoint);
                                curPoint = nextPoint;

                                // TestGrid has already kept the cell index inside the grid, so the
                                // Add above is in range. The grid can extend past MaxX/MaxY, and
                                // this check ends the line after its first point beyond the
                                // domain.
                                if (nextPoint[0] < fd.Geometry.MinX || nextPoint[0] > fd.Geometry.MaxX ||
                                    nextPoint[1] < fd.Geometry.MinY || nextPoint[1] > fd.Geometry.MaxY)
                                {
                                    curEnded = true;
                                }
                            }
                            else
                            {
                                curEnded = true;
                            }
                        }


                        if (!revEnded)
                        {
                            Vec3 nextPoint;
                            if (LineMethod)
                            {
                                nextPoint = IntegrateRungeKutta(revPoint, Dsep, false, true);
                            }
                            else
                            {
                                nextPoint = IntegrateEuler(revPoint, Dsep, false, true);
                            }

                            if (!TestGrid(grid, nextPoint, Dsep, Dtest, false))
                            {
                                points.Add(revPoint);
                                points.Add(nextPoint);

                                grid[GetGridX(nextPoint[0], Dsep), GetGridY(nextPoint[1], Dsep)].Add(nextPoint);
                                seedPoints[seedPoints.Count - 1].Add(nextPoint);
                                revPoint = nextPoint;
                                
                                if (nextPoint[0] < fd.Geometry.MinX || nextPoint[0] > fd.Geometry.MaxX ||
                                    nextPoint[1] < fd.Geometry.MinY || nextPoint[1] > fd.Geometry.MaxY)
                                {
                                    revEnded = true;
                                }
                            }
                            else
                            {
                                revEnded = true;
                            }
                        }
                    }



                    // The seed is stored again, now with z=1, so later lines and seed candidates
                    // keep their distance from it.
                    if (seedPoints[seedPoints.Count - 1].Count >= 1)
                    {
                        seed[2] = 1;
                        grid[GetGridX(seed[0], Dsep), GetGridY(seed[1], Dsep)].Add(seed);
                    }

                    //Check for new seed
                    allSeedTested = true;
                    bool nextSeedFounded = true;
                    while (nextSeedFounded)
                    {
                        nextSeedFounded = false;
                        for (; curSeedIndex < seedPoints[nextSeedIndex].Count; curSeedIndex++)
                        {
                            Vec3 test = seedPoints[nextSeedIndex][curSeedIndex];
                            // With Dsep 1 the offset is 1.1, just beyond the Dsep radius around
                            // the source point itself.
                            Vec3 seedTest = new Vec3(test[0] + Dsep * 1.1f, test[1]);

                            if (!TestGrid(grid, seedTest, Dsep, Dsep, false))
                            {
                                allSeedTested = false;
                                seed = seedTest;
                                // The break leaves curSeedIndex on this point, so its remaining
                                // directions are tried again on the next search.
                                break;
                            }


                            seedTest = new Vec3(test[0] - Dsep * 1.1f, test[1]);
                            if (!TestGrid(grid, seedTest, Dsep, Dsep, false))
                            {
                                allSeedTested = false;
                                seed = seedTest;
                                break;
                            }

                            seedTest = new Vec3(test[0], test[1] + Dsep * 1.1f);
                            if (!TestGrid(grid, seedTest, Dsep, Dsep, false))
                            {
                                allSeedTested = false;
                                seed = seedTest;
                                break;
                            }

                            seedTest = new Vec3(test[0], test[1] - Dsep * 1.1f);
                            if (!TestGrid(grid, seedTest, Dsep, Dsep, false))
                            {
                                allSeedTested = false;
                                seed = seedTest;
                                break;
                            }
                        }

                        // When the current line has no candidate left, the search moves on to the
                        // next line. After the last line it stops with allSeedTested true, which
                        // ends the outer loop.
                        if (allSeedTested)
                        {
                            if (nextSeedIndex < seedPoints.Count - 1)
                            {
                                curSeedIndex = 0;
                                nextSeedFounded = true;
                                nextSeedIndex++;
                            }
                        }
                    }
                }
            }
            else
            {
                // Seeds sit on a lattice: column i % linecount2 and row i / linecount2. With
                // LineCount 100, i=23 starts at (MinX+0.3*SizeX, MinY+0.2*SizeY).
                for (int i = 0; i < LineCount; i++)
                {
                    Vec3 curPoint = new Vec3(fd.Geometry.MinX + i % linecount2 * (fd.Geometry.SizeX / linecount2), fd.Geometry.MinY + i / linecount2 * (fd.Geometry.SizeY / linecount2));

                    // Up to LineLength unnormalized steps of LineDT, so the step length scales
                    // with speed. The line stops once its current point is outside the domain, so
                    // the last stored segment may end outside it.
                    for (int j = 0; j < LineLength; j++)
                    {

                        if (curPoint[0] >= fd.Geometry.MinX && curPoint[0] <= fd.Geometry.MaxX &&
                            curPoint[1] >= fd.Geometry.MinY && curPoint[1] <= fd.Geometry.MaxY)
                        {
                            if (LineMethod)
                            {
                                //Runge kutta
                                Vec3 tmp = IntegrateRungeKutta(curPoint, LineDT, true, false);

                                points.Add(curPoint);
                                points.Add(tmp);
                                curPoint = tmp;
                            }
                            else
                            {
                                //Euler

                                Vec3 tmp = IntegrateEuler(curPoint, LineDT, true, false);

                                points.Add(curPoint);
                                points.Add(tmp);
                                curPoint = tmp;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }

            // The segment pairs are copied out so Paint can index them directly.
            linePoints = points.ToArray();

            //normalize
            for (int i = 0; i < linePoints.Length; i++)
            {
                float x = linePoints[i][0];
                float y = linePoints[i][1];

                // Maps the domain linearly onto [-1,1]; with MinX 0 and MaxX 10, x=2.5 becomes
                // -0.5.
                linePoints[i] = new Vec3(((x - fd.Geometry.MinX) / (fd.Geometry.MaxX - fd.Geometry.MinX)) * 2 - 1,
                                         ((y - fd.Geometry.MinY) / (fd.Geometry.MaxY - fd.Geometry.MinY)) * 2 - 1);
            }
        }

        /// <summary>
        /// Draws an 85x200 transparent bitmap with the channel maximum at the top and the minimum
        /// at the bottom, each rounded to 3 decimals, and a bar at x 45..75, y 10..190. It then
        /// uploads the bitmap as float RGBA into the legend texture chosen by _channel. It is
        /// public so the bar can be redrawn with a transfer function.
        /// </summary>
        public void CreateLegendTexture(int _channel, Visualisierung_BSP1.TransferFunction yTF)
        {
            Bitmap texture = new Bitmap(85, 200);
            Graphics g = Graphics.FromImage(texture);
            Font font = new Font("Microsoft Sans Serif", 8);
            g.Clear(Color.FromArgb(0, 0, 0, 0));
            g.DrawString(Math.Round(fd.getChannel(_channel).Max, 3).ToString(), font, Brushes.White, 5, 10);
            g.DrawString(Math.Round(fd.getChannel(_channel).Min, 3).ToString(), font, Brushes.White, 5, 177);

            //TransferFunction
            int xBegin = 45;
            int yBegin = 10;
            int xSize = 30;
            int ySize = 180;

            if (yTF == null)
            {
                g.FillRectangle(Brushes.White, xBegin, yBegin, xSize, ySize);
            }
            else
            {
                // The step is 1/179, so row 0 samples the transfer function at 1.0 and row 179 at
                // 0.0, putting high values at the top beside the maximum label.
                float interpol = 1.0f / (ySize - 1);

                Pen p = new Pen(Color.White);
                for (int i = 0; i < ySize; i++)
                {
                    p.Color = yTF.getColor4HistIndex(1.0f - (i * interpol));
                    g.DrawLine(p, xBegin, yBegin + i, xBegin + xSize, yBegin + i);
                }
                p.Dispose();

            }

            // Pixels are copied row-major from the top row, matching the legend quad, which puts
            // t=0 at its top edge.
            float[] pixleData = new float[85 * 200 * 4];
            for (int i = 0; i < 85 * 200; i++)
            {
                Color c = texture.GetPixel(i % 85, i / 85);
                pixleData[i * 4] = c.R / 255.0f;
                pixleData[i * 4 + 1] = c.G / 255.0f;
                pixleData[i * 4 + 2] = c.B / 255.0f;
                pixleData[i * 4 + 3] = c.A / 255.0f;
            }
            // GDI+ objects are released once the pixels have been copied, before the GL upload.
            font.Dispose();
            g.Dispose();
            texture.Dispose();

            GL gl = GetGL();

            // Only channels 3, 4 and 7 select a legend texture; any other value uploads into
            // whatever 2D texture is currently bound.
            if (_channel == 3) gl.glBindTexture(GL.GL_TEXTURE_2D, s1Legend);
            else if (_channel == 4) gl.glBindTexture(GL.GL_TEXTURE_2D, s2Legend);
            else if (_channel == 7) gl.glBindTexture(GL.GL_TEXTURE_2D, magLegend);
            gl.glTexImage2D(GL.GL_TEXTURE_2D, 0, GL.GL_RGBA, 85, 200, 0, GL.GL_RGBA, GL.GL_FLOAT, pixleData);
            gl.glTexParameteri(GL.GL_TEXTURE_2D, GL.GL_TEXTURE_MAG_FILTER, GL.GL_LINEAR);
            gl.glTexParameteri(GL.GL_TEXTURE_2D, GL.GL_TEXTURE_MIN_FILTER, GL.GL_LINEAR);
        }
    }
}
