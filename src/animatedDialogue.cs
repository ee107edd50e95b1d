using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// While enabled, types its strings into the Text on its object, a letter a frame, one string
/// after the other.
/// </summary>
public class animatedDialogue : MonoBehaviour
{
    public string[] strings;

    private int _line;
    private int _letter;

    void OnEnable()
    {
        _line = 0;
        _letter = 0;
    }

    void Update()
    {
        if (_line >= strings.Length)
            return;
        if (_letter < strings[_line].Length)
        {
            _letter++;
            GetComponent<Text>().text = strings[_line].Substring(0, _letter);
        }
        else
        {
            _line++;
            _letter = 0;
        }
    }
}
