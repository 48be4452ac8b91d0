/*
 * Drives a full-screen blood overlay by changing the alpha of the "GUI_Blood" texture. Start makes
 * the texture transparent and stretches its pixel inset to 120 percent of the screen. Dps_1 sets
 * sangrando. Update then raises alpha by 0.1 per frame until it passes 0.7, and afterwards fades
 * it by 0.03 per frame toward zero.
 */
using System;
using UnityEngine;
[Serializable]
public class Blood_GUI : MonoBehaviour
{
    public GUITexture gui;
    private Rect defaultRect;
    public float Color_base;
    public bool sangrando;
    public virtual void Start()
    {
        gui = GetComponent<GUITexture>();
        gui = GameObject.Find("GUI_Blood").GetComponent<GUITexture>();
        float valorcolotA = 0;
        Color colorA = gui.color;
        colorA.a = valorcolotA;
        gui.color = colorA;
        defaultRect = gui.pixelInset;
        defaultRect.x = defaultRect.x + transform.position.x * Screen.width;
        defaultRect.y = defaultRect.y + transform.position.y * Screen.height;
        // On a 1000-pixel-wide screen this gives 1000 + 200 = 1200 pixels, and the integer
        // division truncates the 20 percent part.
        int aumentoBloodX = Screen.width + Screen.width * 20 / 100;
        Rect Aumentox = gui.pixelInset;
        Aumentox.width = aumentoBloodX;
        gui.pixelInset = Aumentox;
        int aumentoBloodY = Screen.height + Screen.height * 20 / 100;
        Rect Aumentoy = gui.pixelInset;
        Aumentoy.height = aumentoBloodY;
        gui.pixelInset = Aumentoy;
    }

    public virtual void Dps_1()
    {
        sangrando = true;
    }

    public virtual void Update()
    {
        // The check runs before the increase, so the last step can take alpha one 0.1 step past
        // 0.7 before fading begins.
        if (!(gui.color.a <= 0.7f))
            sangrando = false;
        if (sangrando)
        {
            float valorcolotA = gui.color.a + 0.1f;
            Color colorA = gui.color;
            colorA.a = valorcolotA;
            gui.color = colorA;
        }

        if (!(gui.color.a <= 0) && !sangrando)
        {
            float valorcolotA = gui.color.a - 0.03f;
            Color colorA = gui.color;
            colorA.a = valorcolotA;
            gui.color = colorA;
        }

        // Fading can push alpha below zero, for example 0.02 − 0.03, and this branch then sets it
        // to Color_base.
        if (!(gui.color.a >= 0))
        {
            float valorcolotA = Color_base;
            Color colorA = gui.color;
            colorA.a = valorcolotA;
            gui.color = colorA;
        }
    }
}
