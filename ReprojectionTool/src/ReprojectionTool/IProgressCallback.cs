namespace ReprojectionTool
{
	/// <summary>
	/// Callback used to report progress of a long running operation
	/// </summary>
	public interface IProgressCallback 
	{
		void Begin (int minimum, int maximum);
		void Begin ();
		void SetRange (int minimum, int maximum);
		void SetText (string text);
		//Go to index position
		void StepTo (int val);
		//Move forward a number of indexes
		void Increment (int val);
		/// <summary>
		/// Polled by the long-running work so that it can stop early.
		/// </summary>
		bool IsAborting { get; }
		void End ();
	}

}
