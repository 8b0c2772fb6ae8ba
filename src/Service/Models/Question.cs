namespace EVVEVAN.FV2016.Service.Models
{
    /// <summary>
    /// A question of the candidate test; For and Against argue the two sides.
    /// </summary>
    public class Question
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public string Info { get; set; }
        public string For { get; set; }
        public string Against { get; set; }
    }
}
