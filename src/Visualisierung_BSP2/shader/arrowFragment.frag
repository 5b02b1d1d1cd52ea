#version 120

// Turns the sprite, an arrow pointing right, about the point's centre so that it points along
// the flow; data y and gl_PointCoord's y both run down the screen.
uniform sampler2D spriteTexture;
uniform vec3 color;

varying vec2 direction;

void main()
{
    vec2 c = gl_PointCoord - 0.5;
    vec2 spriteCoord = vec2(dot(c, direction), c.y * direction.x - c.x * direction.y) + 0.5;
    if (spriteCoord.x < 0.0 || spriteCoord.x > 1.0 || spriteCoord.y < 0.0 || spriteCoord.y > 1.0)
    {
        discard;
    }
    gl_FragColor = vec4(color, texture2D(spriteTexture, spriteCoord).a);
}
