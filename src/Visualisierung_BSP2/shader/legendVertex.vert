#version 120

// Passes the data quad on with its texture coordinate.
void main()
{
    gl_TexCoord[0] = gl_MultiTexCoord0;
    gl_Position = ftransform();
}
