namespace TALDAVIA.DC
{
    public interface IDimension
    {
        string ID { get; set; }

        string TableName { get; set; }

        string Type { get; set; }

        string RecId { get; set; }
    }
}
