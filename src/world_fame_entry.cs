/// <summary>
/// Stores an id, year and month plus five fixed slots, first through fifth, each a nick, score and
/// font string. There is no array, so code handling all five must name each slot's fields.
/// </summary>
public class world_fame_entry
{
    public string p_id;
    public string p_year;
    public string p_month;	
    public string p_first_nick;
    public string p_first_score;
    public string p_first_font;
    public string p_second_nick;
    public string p_second_score;
    public string p_second_font;
    public string p_third_nick;
    public string p_third_score;
    public string p_third_font;
    public string p_fourth_nick;
    public string p_fourth_score;
    public string p_fourth_font;
    public string p_fifth_nick;
    public string p_fifth_score;
    public string p_fifth_font;
}
