#version 120

// Passes the legend quad on with its texture coordinate.
void main()
{
    gl_TexCoord[0] = gl_MultiTexCoord0;
    gl_Position = ftransform();
}
