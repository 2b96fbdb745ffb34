namespace IOManagerSpace
{
    /// <summary>
    /// This class contains the return code and other details on the response of a given network operation.
    /// </summary>
    public class IOResponse
    {
        Status rc;
        IOState state;
        string message;
        string exceptMessage;
        /// <summary>
        /// Stays null unless the ProgressCounter constructor is used or the setter assigns it.
        /// </summary>
        ProgressCounter progressCounter;

        /// <summary>
        /// Use this constructor to indicate a serious error has occurred.
        /// </summary>
        public IOResponse(Status _rc, IOState _state, string _message, string _exceptMessage)
        {
            rc = _rc;
            state = _state;
            message = _message;
            exceptMessage = _exceptMessage;
        }

        /// <summary>
        /// Use this constructor to provide an update on progress while I/O is occuring.
        /// </summary>
        public IOResponse(ProgressCounter _progressCounter)
        {
            // Progress updates always report SUCCESS and INPROGRESS; a failure needs another
            // constructor.
            rc = Status.SUCCESS;
            state = IOState.INPROGRESS;
            // Empty strings rather than null, so Message and ExceptMessage need no null check
            // here.
            message = "";
            exceptMessage = "";
            progressCounter = _progressCounter;
        }

        /// <summary>
        /// This constructor is used when a non-serious error has occurred.
        /// </summary>
        public IOResponse(Status _rc, IOState _state, string _message)
        {
            rc = _rc;
            state = _state;
            message = _message;
            exceptMessage = "";
        }

        /// <summary>
        /// This constructor is for normal responses
        /// </summary>
        public IOResponse(Status _rc, IOState _state)
        {
            rc = _rc;
            state = _state;
            message = "";
            exceptMessage = "";
        }

        public Status RC
        {
            get { return rc; }
            set { rc = value; }
        }
        public IOState State
        {
            get { return state; }
            set { state = value; }
        }
        public bool IsSuccess
        {
            get
            {
                // FAILED and CANCELLED both count as not successful.
                if (rc == Status.SUCCESS)
                    return true;
                else
                    return false;
            }
        }
        public string Message
        {
            get { return message; }
            set { message = value; }
        }
        public string ExceptMessage
        {
            get { return exceptMessage; }
            set { exceptMessage = value; }
        }
        public ProgressCounter ProgressCounter
        {
            get { return progressCounter; }
            set { progressCounter = value; }
        }
    }

    /// <summary>
    /// This class provides access to the latest status of an ongoing I/O operation.
    /// </summary>
    public class ProgressCounter
    {
        /// <summary>
        /// Use this to log the current activity taking place
        /// </summary>
        public readonly string description;

        /// <summary>
        /// Used to determine the percent of progress
        /// </summary>
        public readonly int expectedTotal;

        /// <summary>
        /// Used to determine the percent of progress
        /// </summary>
        public readonly int totalSoFar;
        
        /// <summary>
        /// A computed value from expectedTotal and totalSoFar
        /// </summary>
        public readonly int precentComplete;

        /// <summary>
        /// Initializes a new instance of the ProgressCounter class with the specified data.
        /// </summary>
        /// <param name="_description">a description of the operation</param>
        /// <param name="_expectedTotal">the total steps for the entire operation (used to calc %)</param>
        /// <param name="_totalSoFar">total steps so far (used to calc %)</param>
        public ProgressCounter(string _description, int _expectedTotal, int _totalSoFar)
        {
            // The fields are readonly, so each progress update needs a new ProgressCounter.
            description = _description ;
            expectedTotal = _expectedTotal ;
            totalSoFar = _totalSoFar;

            // Returning early lets 0 of 0 avoid dividing by zero; any nonzero totalSoFar with
            // expectedTotal 0 still throws DivideByZeroException.
            if (totalSoFar == 0)
            {
                precentComplete = 0;
                return;
            }

            // Integer division truncates, so 1 of 3 gives 33. A totalSoFar above 21474836
            // overflows int in the multiply, and a totalSoFar beyond expectedTotal gives more than
            // 100.
            precentComplete = (totalSoFar * 100) / expectedTotal;
        }
    }
}
