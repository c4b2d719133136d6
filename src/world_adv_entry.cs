/// <summary>
/// Groups four string fields (id, game type, title, contents) with no behavior.
/// </summary>
public class world_adv_entry
{
    public string p_id;
    public string p_game_type;
    public string p_title;
    public string p_contents;
}
