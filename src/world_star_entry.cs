/// <summary>
/// Mirrors world_rank_entry but has p_star, p_star5 and p_star25 instead of p_score and
/// p_device_type.
/// </summary>
public class world_star_entry
{
    public string p_star;
    public string p_star5;
    public string p_star25;
    public string p_nick;
    public string p_image;
    public string p_image_small;
    public string p_font_type;
    public string p_hack_user;
    public string p_rank;
}
