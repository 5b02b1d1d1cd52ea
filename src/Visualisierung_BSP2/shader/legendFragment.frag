#version 120

// The legend bitmap as it is, alpha included.
uniform sampler2D legendTexture;

void main()
{
    gl_FragColor = texture2D(legendTexture, gl_TexCoord[0].st);
}
