/// <summary>
/// Holds eight public string fields per entry, score and rank included, with no conversion.
/// </summary>
public class world_rank_entry
{
    public string p_score;
    public string p_device_type;
    public string p_nick;
    public string p_image;
    public string p_image_small;
    public string p_font_type;
    public string p_hack_user;
    public string p_rank;
}
