namespace Web.admin.k_config
{
    public partial class modify
    {
        protected Head Head;

        protected Menu Menu;
    }
}
