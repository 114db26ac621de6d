using System;
using System.Collections.Generic;
using System.Linq;

namespace TNT.Poco {

    /// <summary>
    /// The result of running a validator
    /// </summary>
    public class ValidationResult {
        public ValidationResult() {
            Errors = new List<ValidationFailure>();
        }

        /// <summary>
        /// Null entries are dropped, and the sequence is copied into a new list; a null sequence
        /// throws.
        /// </summary>
        public ValidationResult(IEnumerable<ValidationFailure> failures) {
            Errors = failures.Where(failure => failure != null).ToList();
        }

        /// <summary>
        /// Keeps the given list itself, so later changes by the caller show up in Errors.
        /// </summary>
        internal ValidationResult(List<ValidationFailure> errors) {
            Errors = errors;
        }
        /// <summary>
        /// Whether validation succeeded
        /// </summary>
        public virtual bool IsValid { get { return this.Errors.Count == 0; } }

        /// <summary>
        /// A collection of errors
        /// </summary>
        public List<ValidationFailure> Errors { get; }

        /// <summary>
        /// String representation
        /// </summary>
        public override string ToString() {
            return ToString(Environment.NewLine);
        }

        /// <summary>
        /// String representation
        /// </summary>
        public string ToString(string separator) {
            return string.Join(separator, Errors.Select(failure => failure.ErrorMessage));
        }
    }
}
