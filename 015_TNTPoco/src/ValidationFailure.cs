using System.Collections.Generic;

namespace TNT.Poco {
    /// <summary>
    /// Represents a validation error.
    /// </summary>
    public class ValidationFailure {
        /// <summary>
        /// Left private so callers always supply a property name and message.
        /// </summary>
        private ValidationFailure() { }
        /// <summary>
        /// Creates a new validation failure.
        /// </summary>
        /// <param name="propertyName">Name of the property</param>
        /// <param name="errorMessage">The error message</param>
        public ValidationFailure (string propertyName, string errorMessage) : this(propertyName, errorMessage, null) {
        }

        /// <summary>
        /// Creates a new ValidationFailure
        /// </summary>
        public ValidationFailure(string propertyName, string errorMessage, object attemptedValue) {
            PropertyName = propertyName;
            ErrorMessage = errorMessage;
            AttemptedValue = attemptedValue;
        }

        /// <summary>
        /// The name of the property.
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// The error message
        /// </summary>
        public string ErrorMessage { get;  set; }

        /// <summary>
        /// The property value that caused the failure.
        /// </summary>
        public object AttemptedValue { get; set; }

        /// <summary>
        /// Custom state associated with the failure.
        /// </summary>
        public object CustomState { get; set; }

        /// <summary>
        /// Custom severity level associated with the failure.
        /// </summary>
        public Severity Severity { get; set; }

        /// <summary>
        /// Gets or sets the error code.
        /// </summary>
        /// <value>The error code.</value>
        public string ErrorCode { get; set; }

        /// <summary>
        /// Gets or sets the custom formatted message placeholder values.
        /// </summary>
        /// <value>The custom formatted message placeholder values.</value>
        public Dictionary<string, object> FormattedMessagePlaceholderValues { get;  set; }

        /// <summary>
        /// Gets the error message
        /// </summary>
        public override string ToString()
        {
            return ErrorMessage;
        }
    }
}
