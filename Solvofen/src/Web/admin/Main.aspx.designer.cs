namespace Web.admin
{
    public partial class Main
    {
        protected Head Head;

        protected Menu Menu;
    }
}
