/// <summary>
/// Has the same string fields as world_rank_entry plus p_update_date; it has no parsing or
/// validation.
/// </summary>
public class world_best_entry
{
    public string p_score;
    public string p_device_type;
    public string p_update_date;
    public string p_nick;
    public string p_image;
    public string p_image_small;
    public string p_font_type;
    public string p_hack_user;
    public string p_rank;
}
