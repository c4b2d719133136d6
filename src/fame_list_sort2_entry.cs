/// <summary>
/// Adds del and count to nick and score, both ints usable directly.
/// </summary>
public class fame_list_sort2_entry
{
    public int del;
    public string nick;
    public int score;
    public int count;
}
