/// <summary>
/// Plain holder for a nick string plus int score and del fields.
/// </summary>
public class fame_list_sort1_entry
{
    public string nick;
    public int score;
    public int del;
}
