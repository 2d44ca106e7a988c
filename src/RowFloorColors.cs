/*
 * Paints five floor tiles with one of 28 fixed palettes, chosen by a static counter that every
 * instance shares. On Start, ChangeColor reads the counter and fills the five colour fields and
 * the static bottomColor from the matching case. Start then copies the five colours onto the tiles
 * in RowFloorArr and advances the counter. Because the counter is static, each newly started
 * instance takes the next palette in order. Case 28 sets the counter back to 0, so the following
 * increment restarts the cycle at 1.
 */
using UnityEngine;

public class RowFloorColors : MonoBehaviour
{

    /// <summary>
    /// Tiles to colour, assigned in the Inspector. Start reads elements 0 to 4, so the array needs
    /// at least five entries, each with a Renderer component, or the lookup throws.
    /// </summary>
    public GameObject[] RowFloorArr; // public array.
    /// <summary>
    /// Static, so there is one value for the whole class. It holds whatever the most recently
    /// started instance chose and keeps it until another instance starts. Every case writes it, but
    /// nothing in this class reads it.
    /// </summary>
    public static Color32 bottomColor;

    //colors.
    Color32 color1;
    Color32 color2;
    Color32 color3;
    Color32 color4;
    Color32 color5;

    /// <summary>
    /// Starts at 1, the first palette case. Start increments it after each use and case 28 resets
    /// it to 0, so it stays within 1 to 28 unless other code changes it. A value outside that range
    /// matches no case.
    /// </summary>
    public static int counter = 1;

    /// <summary>
    /// Order matters here. The palette must be chosen from the current counter before the counter
    /// is advanced; otherwise the very first instance would use case 2 instead of case 1.
    /// </summary>
    void Start()
    {

        // call function.
        ChangeColor();

        // Color Tiles.
        RowFloorArr[0].GetComponent<Renderer>().material.color = color1;
        // Each tile index maps to the colour field numbered one higher, so tile 0 takes color1.
        // Renderer.material gives each renderer its own material instance, so setting the colour
        // here does not change other objects that share the original material.
        RowFloorArr[1].GetComponent<Renderer>().material.color = color2;
        RowFloorArr[2].GetComponent<Renderer>().material.color = color3;
        RowFloorArr[3].GetComponent<Renderer>().material.color = color4;
        RowFloorArr[4].GetComponent<Renderer>().material.color = color5;

        // Advances the shared palette for the next instance to start. Example: the counter is 28,
        // case 28 sets it to 0, and this line makes it 1, so the next instance gets case 1.
        counter++;

    }

    /// <summary>
    /// Chooses the palette purely from the counter. It writes into the five instance fields plus
    /// the static bottomColor and touches no renderer. When the counter matches no case, nothing is
    /// assigned: the five fields keep their default Color32 value and bottomColor keeps its
    /// previous one.
    /// </summary>
    void ChangeColor()
    {

        // Case labels run from 1 to 28 with no default branch. Each case sets all six colours as
        // Color32 values of red, green, blue and alpha on a 0 to 255 scale. Every entry here uses
        // an alpha byte of 1, and how that shows depends on the material's shader.
        switch (counter)
        {
            case 1:
                color1 = new Color32(165, 252, 242, 1);
                color2 = new Color32(139, 218, 252, 1);
                color3 = new Color32(210, 128, 240, 1);
                color4 = new Color32(255, 154, 215, 1);
                color5 = new Color32(255, 117, 201, 1);
                // In this palette bottomColor repeats color5. Cases 3, 6 and 18 do the same, while
                // other cases reuse a different tile colour or use a value of their own.
                bottomColor = new Color32(255, 117, 201, 1);
                break;

            case 2:
                color1 = new Color32(207, 241, 209, 1);
                color2 = new Color32(212, 144, 143, 1);
                color3 = new Color32(169, 197, 255, 1);
                color4 = new Color32(205, 107, 151, 1);
                color5 = new Color32(145, 223, 244, 1);
                // Here bottomColor matches none of the five tile colours, so it acts as a separate
                // sixth value. The same holds for most of the remaining cases.
                bottomColor = new Color32(186, 173, 123, 1);
                break;

            case 3:
                color1 = new Color32(107, 177, 140, 1);
                color2 = new Color32(236, 218, 175, 1);
                color3 = new Color32(235, 203, 148, 1);
                color4 = new Color32(239, 150, 136, 1);
                color5 = new Color32(220, 98, 111, 1);
                bottomColor = new Color32(220, 98, 111, 1);
                break;

            case 4:
                color1 = new Color32(195, 194, 165, 1);
                color2 = new Color32(246, 241, 134, 1);
                color3 = new Color32(144, 142, 136, 1);
                color4 = new Color32(109, 130, 157, 1);
                color5 = new Color32(165, 186, 195, 1);
                bottomColor = new Color32(255, 246, 58, 1);
                break;

            case 5:
                color1 = new Color32(22, 160, 133, 1);
                color2 = new Color32(26, 188, 156, 1);
                color3 = new Color32(189, 195, 199, 1);
                color4 = new Color32(46, 204, 113, 1);
                color5 = new Color32(39, 174, 96, 1);
                bottomColor = new Color32(93, 255, 58, 1);
                break;

            case 6:
                color1 = new Color32(89, 174, 127, 1);
                color2 = new Color32(100, 196, 175, 1);
                color3 = new Color32(145, 206, 215, 1);
                color4 = new Color32(204, 235, 192, 1);
                color5 = new Color32(217, 245, 190, 1);
                bottomColor = new Color32(217, 245, 190, 1);
                break;

            case 7:
                color1 = new Color32(40, 169, 188, 1);
                color2 = new Color32(54, 196, 208, 1);
                color3 = new Color32(146, 219, 199, 1);
                color4 = new Color32(198, 240, 218, 1);
                color5 = new Color32(255, 231, 193, 1);
                bottomColor = new Color32(255, 193, 94, 1);
                break;

            case 8:
                color1 = new Color32(116, 166, 204, 1);
                color2 = new Color32(165, 202, 230, 1);
                color3 = new Color32(227, 208, 129, 1);
                color4 = new Color32(139, 183, 217, 1);
                color5 = new Color32(86, 146, 191, 1);
                bottomColor = new Color32(0, 89, 156, 1);
                break;

            case 9:
                color1 = new Color32(16, 210, 229, 1);
                color2 = new Color32(129, 226, 230, 1);
                color3 = new Color32(147, 191, 182, 1);
                color4 = new Color32(151, 123, 171, 1);
                color5 = new Color32(111, 36, 128, 1);
                bottomColor = new Color32(124, 7, 150, 1);
                break;

            case 10:
                color1 = new Color32(186, 222, 178, 1);
                color2 = new Color32(135, 232, 198, 1);
                color3 = new Color32(139, 203, 222, 1);
                color4 = new Color32(143, 168, 246, 1);
                color5 = new Color32(176, 164, 190, 1);
                bottomColor = new Color32(161, 75, 248, 1);
                break;

            case 11:
                color1 = new Color32(219, 212, 191, 1);
                color2 = new Color32(222, 173, 251, 1);
                color3 = new Color32(113, 169, 167, 1);
                color4 = new Color32(170, 112, 204, 1);
                color5 = new Color32(145, 73, 186, 1);
                bottomColor = new Color32(238, 0, 130, 1);
                break;

            case 12:
                color1 = new Color32(231, 63, 63, 1);
                color2 = new Color32(253, 88, 35, 1); 
                color3 = new Color32(253, 114, 35, 1);
                color4 = new Color32(185, 149, 233, 1);
                color5 = new Color32(172, 109, 255, 1);
                // bottomColor here is the same value as the one in case 23.
                bottomColor = new Color32(255, 26, 26, 1);
                break;

            case 13:
                color1 = new Color32(255, 108, 0, 1);
                color2 = new Color32(255, 215, 0, 1);
                color3 = new Color32(253, 255, 70, 1);
                color4 = new Color32(241, 107, 8, 1);
                color5 = new Color32(255, 159, 75, 1);
                bottomColor = new Color32(253, 255, 0, 1);
                break;

            case 14:
                color1 = new Color32(255, 107, 96, 1);
                color2 = new Color32(255, 147, 97, 1);
                color3 = new Color32(255, 186, 97, 1);
                color4 = new Color32(255, 226, 97, 1);
                color5 = new Color32(244, 255, 97, 1);
                bottomColor = new Color32(253, 50, 35, 1);
                break;

            case 15:
                color1 = new Color32(255, 253, 77, 1);
                color2 = new Color32(96, 235, 158, 1);
                color3 = new Color32(139, 196, 24, 1);
                color4 = new Color32(175, 255, 15, 1);
                color5 = new Color32(253, 255, 14, 1);
                bottomColor = new Color32(94, 228, 53, 1);
                break;

            case 16:
                color1 = new Color32(101, 245, 17, 1);
                color2 = new Color32(22, 196, 45, 1);
                color3 = new Color32(24 ,143, 103, 1);
                color4 = new Color32(43, 98, 118, 1);
                color5 = new Color32(72, 74, 124, 1);
                bottomColor = new Color32(71, 18, 119, 1);
                break;

            case 17:
                color1 = new Color32(55, 91, 153, 1);
                color2 = new Color32(11, 141, 178, 1);
                color3 = new Color32(77, 192, 190, 1);
                color4 = new Color32(73, 224, 160, 1);
                color5 = new Color32(99, 244, 118, 1);
                bottomColor = new Color32(75, 183, 95, 1);
                break;

            case 18:
                color1 = new Color32(13, 98, 110, 1);
                color2 = new Color32(24, 179, 199, 1);
                color3 = new Color32(40, 204, 225, 1);
                color4 = new Color32(71, 220, 239, 1);
                color5 = new Color32(157, 231, 240, 1);
                bottomColor = new Color32(157, 231, 240, 1);
                break;

            case 19:
                color1 = new Color32(241, 231, 206, 1);
                color2 = new Color32(235, 215, 191, 1);
                color3 = new Color32(209, 164, 161, 1);
                color4 = new Color32(193, 117, 145, 1);
                color5 = new Color32(171, 89, 128, 1);
                // Unlike the cases where bottomColor copies color5, this one copies color1.
                bottomColor = new Color32(241, 231, 206, 1);
                break;

            case 20:
                color1 = new Color32(184, 133, 167, 1);
                color2 = new Color32(254, 194, 203, 1);
                color3 = new Color32(96, 222, 229, 1);
                color4 = new Color32(149, 223, 209, 1);
                color5 = new Color32(213, 220, 220, 1);
                bottomColor = new Color32(193, 1, 130, 1);
                break;

            case 21:
                color1 = new Color32(240, 240, 240, 1);
                color2 = new Color32(216, 216, 216, 1);
                color3 = new Color32(216, 240, 240, 1);
                color4 = new Color32(144, 240, 240, 1);
                color5 = new Color32(48, 216, 216, 1);
                bottomColor = new Color32(1, 255, 255, 1);
                break;

            case 22:
                color1 = new Color32(211, 171, 163, 1);
                color2 = new Color32(226, 187, 187, 1);
                color3 = new Color32(187, 170, 207, 1);
                color4 = new Color32(250, 188, 189, 1);
                color5 = new Color32(245, 166, 161, 1);
                bottomColor = new Color32(242, 108, 100, 1);
                break;

            case 23:
                color1 = new Color32(183, 86, 105, 1);
                color2 = new Color32(255, 135, 135, 1);
                color3 = new Color32(255, 183, 183, 1);
                color4 = new Color32(222, 237, 213, 1);
                color5 = new Color32(176, 185, 142, 1);
                // bottomColor repeats the value used in case 12.
                bottomColor = new Color32(255, 26, 26, 1);
                break;

            case 24:
                color1 = new Color32(173, 197, 173, 1);
                color2 = new Color32(243, 234, 157, 1);
                color3 = new Color32(140, 192, 153, 1);
                color4 = new Color32(255, 206, 90, 1);
                color5 = new Color32(250, 242, 206, 1);
                bottomColor = new Color32(240, 231, 47, 1);
                break;

            case 25:
                color1 = new Color32(255, 226, 109, 1);
                color2 = new Color32(255, 99, 102, 1);
                color3 = new Color32(195, 213, 151, 1);
                color4 = new Color32(255, 137, 79, 1);
                color5 = new Color32(255, 191, 101, 1);
                bottomColor = new Color32(255, 0, 0, 1);
                break;

            case 26:
                color1 = new Color32(202, 213, 205, 1);
                color2 = new Color32(255, 216, 200, 1);
                color3 = new Color32(253, 186, 178, 1);
                color4 = new Color32(227, 97, 143, 1);
                color5 = new Color32(120, 62, 110, 1);
                // Here bottomColor copies color4 rather than color5.
                bottomColor = new Color32(227, 97, 143, 1);
                break;

            case 27:
                color1 = new Color32(96, 68, 116, 1);
                color2 = new Color32(225, 117, 151, 1);
                color3 = new Color32(240, 174, 142, 1);
                color4 = new Color32(255, 238, 159, 1);
                color5 = new Color32(146, 212, 202, 1);
                bottomColor = new Color32(255, 0, 81, 1);
                break;

            case 28:
                color1 = new Color32(66, 91, 159, 1);
                color2 = new Color32(80, 203, 243, 1);
                color3 = new Color32(242, 80, 167, 1);
                color4 = new Color32(245, 185, 212, 1);
                color5 = new Color32(210, 224, 229, 1);
                // Last palette in the cycle. Adding a palette would need its own case and a move
                // of the counter reset, since that reset sits only in this case.
                bottomColor = new Color32(78, 100, 235, 1);

                // Reset to 0 rather than 1 because Start increments afterwards. This instance
                // still uses case 28, and the next instance begins again at case 1.
                counter = 0;
                break;
        }

    }

}
