using MathAlgoLibrary;

namespace FenvaLix {
    public class CFactorixeExpression {
        public string Solve(string Expression) {
            cQuadratic quadratic = new cQuadratic();
            quadratic.SolveQuad(Expression, true);

            // SolveQuad leaves its steps in quadratic.Solution; the queue is read only when it set none.
            if (quadratic.Solution != "")
                return quadratic.Solution;
            return cAddString.AddStringToFinalString(1, "OneLiner");
        }
    }
}
