using System;
using System.Collections.Generic;
using Gym.Collections;
using NumSharp;
using Pug.Utilities;
using Rhino.Geometry;

namespace Pug.Environments
{
    /// <summary>
    /// The classic cart-pole: a pole hinged on a cart that is pushed left or right. The state is
    /// x, x_dot, theta, theta_dot; every step earns 1 until the pole leans past 12 degrees or the
    /// cart leaves 2.4 from the centre.
    /// </summary>
    public class CartPoleEnv : IGrassPug
    {
        const double gravity = 9.8;
        const double masscart = 1.0;
        const double masspole = 0.1;
        const double total_mass = masspole + masscart;
        const double length = 0.5; // half the pole's length
        const double polemass_length = masspole * length;
        const double force_mag = 10.0;
        const double tau = 0.02; // seconds between state updates
        const double theta_threshold_radians = 12 * 2 * Math.PI / 360;
        const double x_threshold = 2.4;

        readonly Random random = new Random();

        public NDArray state;

        /// <summary>
        /// Starts a new episode from a small random state, each value in [-0.05, 0.05].
        /// </summary>
        public NDArray Reset()
        {
            var values = new double[4];
            for (int i = 0; i < 4; i++)
                values[i] = random.NextDouble() * 0.1 - 0.05;
            state = np.array(values);
            return state;
        }

        /// <summary>
        /// Action 0 pushes the cart left, 1 pushes it right; returns the new state, the reward, done
        /// and an empty info dictionary.
        /// </summary>
        public (NDArray, float, bool, Dict) Step(int action)
        {
            double x = state[0], x_dot = state[1], theta = state[2], theta_dot = state[3];
            double force = action == 1 ? force_mag : -force_mag;
            double costheta = Math.Cos(theta);
            double sintheta = Math.Sin(theta);

            double temp = (force + polemass_length * theta_dot * theta_dot * sintheta) / total_mass;
            double thetaacc = (gravity * sintheta - costheta * temp) /
                (length * (4.0 / 3.0 - masspole * costheta * costheta / total_mass));
            double xacc = temp - polemass_length * thetaacc * costheta / total_mass;

            x += tau * x_dot;
            x_dot += tau * xacc;
            theta += tau * theta_dot;
            theta_dot += tau * thetaacc;
            state = np.array(x, x_dot, theta, theta_dot);

            bool done = x < -x_threshold || x > x_threshold || theta < -theta_threshold_radians || theta > theta_threshold_radians;
            return (state, 1f, done, new Dict());
        }

        /// <summary>
        /// The cart's outline at x and the pole as a line leaning by theta from the cart's top.
        /// </summary>
        public List<Curve> Render(NDArray state, string mode)
        {
            double x = state[0], theta = state[2];
            const double cart_width = 0.5, cart_height = 0.3;
            var cart = new Polyline(new[]
            {
                new Point3d(x - cart_width / 2, 0, 0),
                new Point3d(x + cart_width / 2, 0, 0),
                new Point3d(x + cart_width / 2, cart_height, 0),
                new Point3d(x - cart_width / 2, cart_height, 0),
                new Point3d(x - cart_width / 2, 0, 0),
            });
            var top = new Point3d(x, cart_height, 0);
            var tip = new Point3d(x + 2 * length * Math.Sin(theta), cart_height + 2 * length * Math.Cos(theta), 0);
            return new List<Curve> { new PolylineCurve(cart), new LineCurve(top, tip) };
        }
    }
}
