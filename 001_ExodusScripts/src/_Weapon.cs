/*
 * Plain data holder describing a weapon by name, damage, fire interval, pellet count, spread and
 * damage falloff rate; the constructor copies each argument into its field without checks.
 */
namespace ExodusScripts
{
    public class _Weapon
    {
        public string weaponName;
        public float damage;
        public float timeBetweenShooting;
        public int pelletCount;
        public float spread;
        public float damageFalloffRate;

        public _Weapon(string weaponName, float damage, float timeBetweenShooting, int pelletCount, float spread, float damageFalloffRate)
        {
            this.weaponName = weaponName;
            this.damage = damage;
            this.timeBetweenShooting = timeBetweenShooting;
            this.pelletCount = pelletCount;
            this.spread = spread;
            this.damageFalloffRate = damageFalloffRate;
        }
    }
}
