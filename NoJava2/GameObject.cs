namespace NoJava2
{
    public abstract class GameObject
    {
        private string name;

        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Each concrete subclass must supply its own handling of an order's string parts.
        /// </summary>
        public abstract void TakeOrder(string[] orderContents);
        /// <summary>
        /// Does nothing unless a subclass overrides it.
        /// </summary>
        protected virtual void Discreate() { }
    }
}
